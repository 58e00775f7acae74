/*
 * Types for the game list call: the request, its response, and a result whose games array
 * GameListConfigurationDsr stores on configuration data.
 */
namespace com.VelteRel.Configuration.Web.GetGameList
{
	using Pathfinding.Serialization.JsonFx;

	using com.VelteRel.Configuration.Data;
	using com.VelteRel.Web;

	class GetGameListRequest : RequestBase
	{
		public GetGameListRequest()
			: base("/api/v1/games", typeof(GetGameListResponse))
		{
			Method = "getGamesList";
		}
	}

	class GetGameListResponse : ResponseBase
	{
		[JsonName (Name = "result")]
		public GetGameListResult Result;
	}

	class GetGameListResult : IDataSource
	{
		/// <summary>
		/// Each entry maps to GameDataConfiguration through its gameId and gameName fields.
		/// </summary>
		[JsonName (Name = "games")]
		public GameDataConfiguration[] GameList;
	}
}
