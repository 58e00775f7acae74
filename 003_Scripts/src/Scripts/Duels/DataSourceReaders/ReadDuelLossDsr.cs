/*
 * Registers ReadDuelLossResult with the base wrapper as the source type this reader answers to,
 * and passes the child reader on. Its ReadCore makes no change to the data and does not call the
 * callback.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class ReadDuelLossDsr : DataSourceReaderWrapper
	{
		public ReadDuelLossDsr(IDataSourceReader childReader) : base(childReader,
			typeof(com.VelteRel.Duels.Web.ReadDuelLoss.ReadDuelLossResult))
		{	
		}
		
		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			com.VelteRel.Duels.Data.DuelList duelList = data as com.VelteRel.Duels.Data.DuelList;
			com.VelteRel.Duels.Web.ApproveDuel.ApproveDuelResult rd = source as com.VelteRel.Duels.Web.ApproveDuel.ApproveDuelResult;
		}
	}
}
