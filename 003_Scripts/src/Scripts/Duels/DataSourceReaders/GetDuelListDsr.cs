/*
 * Brings the local DuelList in line with a server list. It stores the first listed request as the
 * 'has duel request' duel, drops local duels the server no longer lists, adds new ones and copies
 * each server state onto its duel, so DuelList events and CountRequest follow every change.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Debug;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class GetDuelListDsr : DataSourceReaderWrapper
	{
		public GetDuelListDsr(IDataSourceReader childReader) : base(childReader,
			typeof(com.VelteRel.Duels.Web.GetDuelList.GetDuelListResult))
		{	
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			com.VelteRel.Duels.Data.DuelList list = data as com.VelteRel.Duels.Data.DuelList;
			com.VelteRel.Duels.Web.GetDuelList.GetDuelListResult sl =
				source as com.VelteRel.Duels.Web.GetDuelList.GetDuelListResult;
			
			DebugManager.Log("sl.HasDuelRequest = " + sl.HasDuelRequest);
			// Only the first entry is used. An absent or empty array resets the slot to a Duel
			// with all fields null.
			if(sl.HasDuelRequest != null && sl.HasDuelRequest.Length > 0)
			{
				list.AddHasDuelRequest(new Duel(
					sl.HasDuelRequest[0].Id,
					sl.HasDuelRequest[0].Nickname,
					sl.HasDuelRequest[0].BetId,
					sl.HasDuelRequest[0].ScheduledAt,
					sl.HasDuelRequest[0].ValidTill
				));
			}
			else
			{
				list.AddHasDuelRequest(new Duel(null, null, null, null, null));
			} 
			
			DebugManager.Log("sl = " + sl + " list = " + list + " sl.Duels = " + sl.Duels);
			if(list != null && sl != null && sl.Duels != null)
			{
				DebugManager.Log("sl.Duel.Length = " + sl.Duels.Length);
				
				// Проверяем есть ли дуели из локального списка в обновлённом списке
				// Все дуели, которые отсутствуют в обновлённом списке - удаляются из локального
				for (int i = 0; i < list.Count; i++)
				{
					Duel duel = list[i];
					bool found = false;
					for (int j=0; j < sl.Duels.Length; j++)
					{
						if(sl.Duels[j].Id == duel.Id)
						{
							found = true;
							break;
						}
					}
					
					if(!found)
					{
						list.Remove(duel.Id);
						// Remove shifts the later duels left, so the index steps back to read the
						// next duel from the same slot. Example: local [A,B,C] against server
						// [A,C]. B at index 1 is removed, i goes back to 0 and then up to 1, which
						// now holds C.
						i--;
					}
				}
				
				// Проходим по всем дуелям из списка полученного с сервера.
				// Если дуели нет в локальном списке, то создаём и добавляем дуель.
				for(int i=0; i < sl.Duels.Length; i++)
				{
					Duel duel;
					if(!list.Has(sl.Duels[i].Id))
					{
						duel = new Duel(
							sl.Duels[i].Id,
							sl.Duels[i].Nickname,
							sl.Duels[i].BetId,
							sl.Duels[i].ScheduledAt,
							sl.Duels[i].ValidTill
						);
							
						// The duel is added before its state is set, so the state assignment below
						// passes through DuelList's handler like any other change.
						list.Add(duel);
					}
					else
					{
						duel = list.GetDuel(sl.Duels[i].Id);
					}
					
					duel.State = sl.Duels[i].State;
				}
			}
		}
	}
}
