/*
 * Holds the gold and silver amounts an exchange call returns, mapped from JSON keys.
 */
namespace com.VelteRel.Account.Web.Exchange
{
    using com.VelteRel.Web;

    using Pathfinding.Serialization.JsonFx;

    class ExchangeResult : IDataSource
    {
        [JsonName(Name = "gold")]
        public int Gold;

        [JsonName(Name = "silver")]
        public int Silver;
    }
}
