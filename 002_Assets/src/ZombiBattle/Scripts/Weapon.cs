/*
 * Describes one weapon's stats and price and maps its model to the strings the game uses for it:
 * an icon name, an object name and a localized display name. The default constructor gives a Stone
 * at damage 1, CD 3, ROUNDS -1 and a silver price of 0. Any model without a case in these switches
 * gets an empty string from all three lookups.
 */
using Assets.VelteRel.ZombiBattle.Scripts;

    public class Weapon
    
    {
        public int ID = 1;
        public int DMG = 1;
        public float CD = 3;
        public int ROUNDS = -1;
        /// <summary>
        /// A fresh Coin, which is silver with value 0.
        /// </summary>
        public Coin PRICE = new Coin();
        public WeaponeType MODEL = WeaponeType.Stone;
        public int TYPE = 0;

        public Weapon() {}
        /// <summary>
        /// price must be in Coin's "prefix:amount" form, such as "g:50"; a missing or non-numeric
        /// amount makes this constructor throw.
        /// </summary>
        public Weapon(int id, int dmg, float cd, int rounds, string price, WeaponeType model, int type)
        {
            ID = id;
            DMG = dmg;
            CD = cd;
            ROUNDS = rounds;
            PRICE = new Coin(price);
            MODEL = model;
            TYPE = type;
        }

        /// <summary>
        /// Icon name per model; several differ from the model name, so match them by this table,
        /// not by the enum.
        /// </summary>
        public string GetIcon()
        {
            switch(MODEL)
            {
                case WeaponeType.Axe:
                    return "wpn_Topor";

                case WeaponeType.Bottle:
                    return "wpn_Bootle";

                case WeaponeType.Brick:
                    return "wpn_RedBlock";

                case WeaponeType.C4:
                    return "wpn_C4";

                case WeaponeType.Lemon:
                    return "wpn_Granate";

                case WeaponeType.Stick:
                    return "wpn_WWGranate";

                case WeaponeType.Stone:
                    return "wpn_Stone";

                case WeaponeType.TNT:
                    return "wpn_Dynamite";

                default:
                    return string.Empty;

            }
        }



        /// <summary>
        /// Object name per model, a separate naming set from the icon names.
        /// </summary>
        public string GetGoName()
        {
            switch (MODEL)
            {
                case WeaponeType.Axe:
                    return "topor";

                case WeaponeType.Bottle:
                    return "butilka";

                case WeaponeType.Brick:
                    return "kirpich";

                case WeaponeType.C4:
                    return "vzrivchatka";

                case WeaponeType.Lemon:
                    return "limonka";

                case WeaponeType.Stick:
                    return "granata";

                case WeaponeType.Stone:
                    return "kamen";

                case WeaponeType.TNT:
                    return "dinamit";

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Looks up the display name under the key Weapon.name followed by the model's enum name.
        /// </summary>
        public string GetName()
        {
            switch (MODEL)
            {
                case WeaponeType.Axe:
                    return LocalizationManager.Text("Weapon.name.Axe");

                case WeaponeType.Bottle:
                    return LocalizationManager.Text("Weapon.name.Bottle");

                case WeaponeType.Brick:
                    return LocalizationManager.Text("Weapon.name.Brick");

                case WeaponeType.C4:
                    return LocalizationManager.Text("Weapon.name.C4");

                case WeaponeType.Lemon:
                    return LocalizationManager.Text("Weapon.name.Lemon");

                case WeaponeType.Stick:
                    return LocalizationManager.Text("Weapon.name.Stick");

                case WeaponeType.Stone:
                    return LocalizationManager.Text("Weapon.name.Stone");

                case WeaponeType.TNT:
                    return LocalizationManager.Text("Weapon.name.TNT");

                default:
                    return string.Empty;

            }
        }
    }
