/*
 * Arena-endpoint request with method "close", answered by SimpleArenaResponse; its parameters send
 * arenaId, which defaults to 0, plus identity.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
	using Web;

	class CloseArenaRequest : RequestBase
	{
		public CloseArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
		{
			Method = "close";
		}
	}

	class CloseArenaRequestParams : RequestParamsBase
	{
		[JsonName(Name = "arenaId")]
		public int arenaId = 0;

		[JsonName(Name = "identity")]
		public string Identity;
		
	}
}
