/*
 * Account request parameters with an added silver amount for an exchange.
 */
namespace com.VelteRel.Account.Web.Exchange
{
    using Pathfinding.Serialization.JsonFx;

    class ExchangeRequestParams : AccountRequestParams
    {
        [JsonName(Name = "silver")]
        public int Silver; 
    }
}
