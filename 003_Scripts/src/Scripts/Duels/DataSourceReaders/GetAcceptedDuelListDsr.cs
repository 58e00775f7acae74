/*
 * Reader that replaces the accepted duels in a DuelList with those from a server result, building
 * a Duel from each entry.
 */
namespace com.VelteRel.Duels.DataSourceReaders
{
	using com.VelteRel.Duels.Data;
	using Web.GetAcceptedDuelList;

    using Debug;
    public class GetAcceptedDuelListDsr : DataSourceReaderWrapper
	{
		public GetAcceptedDuelListDsr(IDataSourceReader childReader) 
			: base(childReader, typeof(com.VelteRel.Duels.Web.GetAcceptedDuelList.GetAcceptedDuelListResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var acceptedDuels = (data as DuelList).GetAcceptedDuels(DuelState.all);

			var duels = source as GetAcceptedDuelListResult;

			// When the result has no duel array, the existing accepted duels are kept; otherwise
			// all of them are removed before the new ones are added, so duels the server no longer
			// lists disappear.
			if ( acceptedDuels != null && duels != null && duels.Duels != null)
			{
                DebugManager.Log("sl.AcceptedDuel.Length = " + duels.Duels.Length);

				(data as DuelList).RemoveAllAccepted();

				for (int i = 0; i < duels.Duels.Length; i++)
				{
					var duel = new Duel(
						duels.Duels[i].Id,
						duels.Duels[i].Nickname,
						duels.Duels[i].BetId,
						duels.Duels[i].ScheduledAt,
						duels.Duels[i].ValidTill);
					// State is not a constructor argument, so it is copied from the server entry
					// separately.
					duel.State = duels.Duels[i].State;

					(data as DuelList).AddAccepted(duel); 
				}
			}
		}
	}
}
