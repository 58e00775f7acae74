/*
 * Arena-endpoint request with method "ready", answered by SimpleArenaResponse; its parameters send
 * arenaId, weaponId and a ready flag, which default to 0, 0 and false, plus identity.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
	using Web;

	class ReadyArenaRequest : RequestBase
	{
		public ReadyArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
		{
			Method = "ready";
		}
	}

	class ReadyArenaRequestParams : RequestParamsBase
	{
		[JsonName(Name = "arenaId")]
		public int arenaId;

		[JsonName(Name = "weaponId")]
		public int weaponId;

		[JsonName(Name = "ready")]
		public bool ready;

		[JsonName(Name = "identity")]
		public string Identity;
	}

}
