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
			com.VelteRel.Duels.Web.CancelDuel.CancelDuelResult cd =
				source as com.VelteRel.Duels.Web.CancelDuel.CancelDuelResult;
			com.VelteRel.Duels.Data.DuelList dl = data as com.VelteRel.Duels.Data.DuelList;

			if(dl != null && cd != null && callback != null)
			{
				dl.RemoveAccepted(cd.DuelId);
				callback.Invoke(dl.Remove(cd.DuelId));
			}
		}
	}
}
