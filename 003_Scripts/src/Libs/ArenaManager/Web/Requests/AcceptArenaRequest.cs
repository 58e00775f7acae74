/*
 * Request to the arena endpoint with method "accept", answered by SimpleArenaResponse; its
 * parameters carry arenaId, which defaults to 0, and identity.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
	using Web;

	class AcceptArenaRequest : RequestBase
	{
		public AcceptArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
		{
			Method = "accept";
		}
	}

	class AcceptArenaRequestParams : RequestParamsBase
	{
		[JsonName(Name = "arenaId")]
		public int arenaId = 0;

		[JsonName(Name = "identity")]
		public string Identity;
	}
}
