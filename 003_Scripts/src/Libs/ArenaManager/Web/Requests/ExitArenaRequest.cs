/*
 * Arena-endpoint request with method "exit", answered by SimpleArenaResponse; unlike the other
 * arena request classes here, this request class is public.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
	using Web;

	public class ExitArenaRequest : RequestBase
	{
		public ExitArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
		{
			Method = "exit";
		}
	}

	class ExitArenaRequestParams : RequestParamsBase
	{
		[JsonName(Name = "arenaId")]
		public int arenaId;

		[JsonName(Name = "identity")]
		public string Identity;
	}
}
