/*
 * Shared arena response whose result gives an arenaId, which defaults to 0.
 */
namespace com.VelteRel.Arena
{
	using Web;
	using Pathfinding.Serialization.JsonFx;
	
	

	class SimpleArenaResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ArenaResult Result;
	}

	class ArenaResult : IDataSource
	{	
		[JsonName(Name = "arenaId")]
		public int arenaId = 0;
	}

}
