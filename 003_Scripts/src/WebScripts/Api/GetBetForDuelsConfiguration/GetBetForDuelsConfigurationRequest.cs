/*
 * Types for the duel settings call at the duel endpoint: the request, its response, and a result
 * with the duel bets and a period, which DuelSettingsConfigurationDsr copies into configuration
 * data.
 */
namespace com.VelteRel.Configuration.Web.GetBetForDuelsConfiguration
{
	using Pathfinding.Serialization.JsonFx;

	using com.VelteRel.Web;

	class GetBetForDuelsConfigurationRequest : RequestBase
	{
		public GetBetForDuelsConfigurationRequest()
			: base("/api/v1/duel", typeof(GetBetForDuelsConfigurationResponse))
		{
			Method = "getDuelsSettings";
		}
	}

	class GetBetForDuelsConfigurationResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public GetBetForDuelsConfigurationResult Result;
	}

	class GetBetForDuelsConfigurationResult : IDataSource
	{
		[JsonName(Name = "bets")]
		public Data.BetForDuels[] BetsForDuels;

		[JsonName(Name = "period")]
		public int Period;
	}
}
