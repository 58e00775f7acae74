/*
 * Types for the exchange rate call: the request to the exchanges endpoint, its response, and a
 * result whose rate ExchangeRateConfigurationDsr stores.
 */
namespace com.VelteRel.Configuration.Web.GetExchangeRate
{
	using Pathfinding.Serialization.JsonFx;

	using com.VelteRel.Web;

	class GetExchangeRateRequest : RequestBase
	{
		public GetExchangeRateRequest()
			: base("/api/v1/exchanges", typeof(GetExchangeRateResponse))
		{
			Method = "getExchangeRate";
		}
	}

	class GetExchangeRateResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ExchangeRateResult Result;
	}

	class ExchangeRateResult : IDataSource
	{
		[JsonName(Name = "rate")]
		public float Rate;
	}
}
