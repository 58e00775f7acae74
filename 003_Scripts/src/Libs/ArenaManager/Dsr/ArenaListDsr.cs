/*
 * Reader that wraps a child reader, is bound to ArenaInfoList, and rebuilds ArenaData.lists as one
 * ArenaNode per received arena.
 */
namespace com.VelteRel.Arena
{
	public class ArenaListDsr : DataSourceReaderWrapper
	{
		public ArenaListDsr(IDataSourceReader childReader) : base(childReader, typeof(ArenaInfoList)){ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var arenaData = data as ArenaData;
			var arenaInfo = source as ArenaInfoList;
			// When the data or source has another type, nothing happens and lists keeps its old
			// contents.
			if (arenaInfo != null && arenaData != null)
			{
				arenaData.lists = null;
				// For example, three arenas produce a fresh three-element array, and the old
				// entries are dropped.
				arenaData.lists = new ArenaNode[arenaInfo.Arenas.Length];
				for (int i = 0; i < arenaInfo.Arenas.Length; i++)
					arenaData.lists[i] = new ArenaNode(arenaInfo.Arenas[i].id,arenaInfo.Arenas[i].ownerName , arenaInfo.Arenas[i].betId, arenaInfo.Arenas[i].weaponId, arenaInfo.Arenas[i].available, arenaInfo.Arenas[i].arenaHp );

			}
				
		}
	}
}
