/*
 * Bet is one bet entry from the configuration data. Each field is read from its "bet"-prefixed
 * JSON key, and the currency is an enum value.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Data
{
    public class Bet : IData
    {
        [JsonName(Name = "betId")]
        public string Id;

        [JsonName(Name = "betName")]
        public string Name;

        [JsonName(Name = "betDescription")]
        public string Description;

        /// <summary>
        /// A true value here marks the bet as custom. The code does not read this flag anywhere
        /// else.
        /// </summary>
        [JsonName(Name = "betCustom")]
        public bool IsCustom;

        [JsonName(Name = "betValue")]
        public int Value;

        [JsonName(Name = "betMoneyType")]
        public CurrencyType CurrencyType;
    }
}
