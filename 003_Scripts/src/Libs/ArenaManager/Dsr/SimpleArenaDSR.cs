/*
 * Wrapping reader bound to ArenaResult that copies the result's arenaId into ArenaData.myArenaId;
 * when either cast fails, nothing changes.
 */
namespace com.VelteRel.Arena
{
	public class SimpleArenaDSR : DataSourceReaderWrapper
	{
		public SimpleArenaDSR(IDataSourceReader childReader) : base(childReader, typeof(ArenaResult)){ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var arenaData = data as ArenaData;
			var arenaResult = source as ArenaResult;
			if (arenaResult != null && arenaData != null)
			{
				arenaData.myArenaId = arenaResult.arenaId;
			}
		}
	}
}
