/*
 * Handles an approval result by looking up its DuelId in the main duel list and setting that
 * duel's State to approved. That setter notifies DuelList, which adjusts CountRequest and raises
 * OnChangedDuelState. Unknown ids, a wrong data type and the callback are all ignored.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class ApproveDuelDsr : DataSourceReaderWrapper
	{
		public ApproveDuelDsr(IDataSourceReader childReader) : base(childReader,
			typeof(com.VelteRel.Duels.Web.ApproveDuel.ApproveDuelResult))
		{	
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			com.VelteRel.Duels.Data.DuelList duelList = data as com.VelteRel.Duels.Data.DuelList;
			com.VelteRel.Duels.Web.ApproveDuel.ApproveDuelResult approveDuelResult =
				source as com.VelteRel.Duels.Web.ApproveDuel.ApproveDuelResult;

			if(duelList != null && approveDuelResult != null)
			{
				com.VelteRel.Duels.Data.Duel duel = duelList.GetDuel(approveDuelResult.DuelId);
				if(duel != null)
				{
					duel.State = DuelState.approved;
				}
			}
		}	
	}
}
