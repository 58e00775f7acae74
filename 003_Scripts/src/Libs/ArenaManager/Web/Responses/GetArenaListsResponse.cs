/*
 * Describes how the JSON arena list response maps onto classes: JsonFx fills
 * GetArenaListsResponse, then its result object, then each entry of its items array, matching JSON
 * keys through JsonName. ArenaNode is a separate public holder that takes its values only from
 * constructor arguments.
 */
namespace com.VelteRel.Arena
{
	using Web;
	using Pathfinding.Serialization.JsonFx;


	class GetArenaListsResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ArenaInfoList Result;
	}

	class ArenaInfoList : IDataSource
	{
		[JsonName(Name = "items")]
		public ArenaInfo[] Arenas;
	}
		
		
	class ArenaInfo : IDataSource
	{
		
		[JsonName(Name="id")]
		public int id = 0;
		
		[JsonName(Name="betId")]
		public int betId = 0;
		
		/// <summary>
		/// The JSON key "weaponGroupId" fills the field named weaponId.
		/// </summary>
		[JsonName(Name="weaponGroupId")]
		public int weaponId = 0;
		
		[JsonName(Name="available")]
		public bool available = false;
		
		[JsonName(Name = "arenaHp")]
		public int arenaHp = 0;

		[JsonName(Name = "ownerName")]
		public string ownerName = string.Empty;
	}

	public class ArenaNode
	{
		public int id = 0;
		public int betId = 0;
		public int weaponId = 0;
		public int hp = 0;
		public string ownerName = string.Empty;
		public bool available = true;

		/// <summary>
		/// Every field initializer is overwritten here, so hp becomes -1 when arenaHp is omitted,
		/// unlike the 0 that ArenaInfo keeps.
		/// </summary>
		public ArenaNode(int arenaId, string owner, int arenaBetId, int weaponGroupId, bool isAvailable, int arenaHp = -1)
		{
			id = arenaId;
			ownerName = owner;
			betId = arenaBetId;
			weaponId = weaponGroupId;
			hp = arenaHp;
			available = isAvailable;
		}
	}
}
