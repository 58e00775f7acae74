/*
 * Holds an amount of one currency, parsed from a "prefix:amount" string where s, g and c pick
 * silver, gold and caps, and gives a localized name for it.
 */
using System;
using com.VelteRel;

    public class Coin
    {
        public CurrencyType type = CurrencyType.silver;
        public int value = 0;

        public Coin(string data)
        {
            // Empty pieces are dropped, so "g::5" still parses to gold 5; a string with no amount
            // throws on part[1], and a non-number throws in int.Parse.
            string[] part = data.Split(new char[]{':'}, StringSplitOptions.RemoveEmptyEntries);
            switch (part[0])
            {
                case "s":
                    type = CurrencyType.silver;
                    break;
                case "g":
                    type = CurrencyType.gold;
                    break;
                case "c":
                    type = CurrencyType.caps;
                    break;
                // Any other prefix, such as "x:3", falls back to silver.
                default:
                    type = CurrencyType.silver;
                    break;
            }
            value = int.Parse(part[1]);
        }

        public Coin()
        {
            type = CurrencyType.silver;
            value = 0;
        }

        public string GetTypeName()
        {
            switch (type)
            {
                case CurrencyType.gold:
                    return LocalizationManager.Text("Coin.gold");
                case CurrencyType.silver:
                    return LocalizationManager.Text("Coin.silver");
                default:
                    return LocalizationManager.Text("Coin.silver");
            }
        }
    }
