/*
 * Response whose result field holds the outcome of an exchange call.
 */
using com.VelteRel.Web;

using Pathfinding.Serialization.JsonFx;


namespace com.VelteRel.Account.Web.Exchange
{
    class ExchangeResponse : ResponseBase
    {
        [JsonName (Name = "result")]
        public ExchangeResult Result;
    }
}
