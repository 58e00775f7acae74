/*
 * Handles a cancel result by removing its DuelId from the accepted list and then from the main
 * list. It passes the duel removed from the main list, or null, to the callback.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class CancelDuelDsr : DataSourceReaderWrapper
	{
		public CancelDuelDsr(IDataSourceReader childReader) : base(childReader,
			typeof(com.VelteRel.Duels.Web.CancelDuel.CancelDuelResult))
		{	
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			com.VelteRel.Duels.Web.CancelDuel.CancelDuelResult cancelDuelResult =
				source as com.VelteRel.Duels.Web.CancelDuel.CancelDuelResult;
			com.VelteRel.Duels.Data.DuelList duelList = data as com.VelteRel.Duels.Data.DuelList;

			// Without a callback, nothing is removed at all.
			if(duelList != null && cancelDuelResult != null && callback != null)
			{
				duelList.RemoveAccepted(cancelDuelResult.DuelId);
				callback.Invoke(duelList.Remove(cancelDuelResult.DuelId));
			}
		}
	}
}
