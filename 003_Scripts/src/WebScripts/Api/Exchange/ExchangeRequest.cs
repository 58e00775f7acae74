/*
 * Request for the exchange method at the exchanges endpoint, expecting an ExchangeResponse.
 */
namespace com.VelteRel.Account.Web.Exchange
{
    using com.VelteRel.Web;

    class ExchangeRequest : RequestBase
    {
        public ExchangeRequest()
            : base("/api/v1/exchanges", typeof(ExchangeResponse))
        {
            Method = "exchange";
        }
    }
}
