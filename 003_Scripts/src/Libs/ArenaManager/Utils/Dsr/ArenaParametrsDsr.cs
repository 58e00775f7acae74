/*
 * Wrapping reader bound to BetList that replaces ArenaData.bets with the received bets and logs
 * their count.
 */
using JetBrains.Annotations;
using com.VelteRel.Debug;

namespace com.VelteRel.Arena
{
	public class ArenaParametrsDsr : DataSourceReaderWrapper
	{
		public ArenaParametrsDsr(IDataSourceReader childReader) : base(childReader, typeof(BetList)){ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var arenaData = data as ArenaData;
			var bets = source as BetList;
			DebugManager.Log("ReadCore arena.bets ");
			// The first log line is written even when the casts fail and nothing is stored.
			if (bets != null && arenaData!=null) 
			{
				arenaData.bets = null;
				arenaData.bets = bets.bets;
				DebugManager.Log("arena.bets "+arenaData.bets.Length);
				
			}
				
		}
	}
}
