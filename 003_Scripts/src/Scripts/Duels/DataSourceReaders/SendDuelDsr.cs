/*
 * Builds a Duel from a send-duel result, with FriendName as its nickname and State set to pending.
 * It hands the duel to the callback without storing it in any list.
 */
using System;

using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class SendDuelDsr : IDataSourceReader
	{
		public SendDuelDsr()
		{
			TypeOfDataSourse = typeof(com.VelteRel.Duels.Web.SendDuel.SendDuelResult);
		}
		
		public Type TypeOfDataSourse { get; private set; }

		public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource
		{
			// T is compared exactly, so a call whose type argument is a base type or an interface
			// is ignored even when the object is a SendDuelResult.
			if(data != null && source != null && typeof(T) == TypeOfDataSourse)
			{
				com.VelteRel.Duels.Web.SendDuel.SendDuelResult sendDuelResult =
					source as com.VelteRel.Duels.Web.SendDuel.SendDuelResult;
				
				if(sendDuelResult != null)
				{
					com.VelteRel.Duels.Data.Duel duel = new com.VelteRel.Duels.Data.Duel(
							sendDuelResult.DuelId, sendDuelResult.FriendName, null, null, null);
					duel.State = DuelState.pending;
					
					if(callback != null)
					{	
						callback.Invoke(duel);
					}
				}
			}
		}
	}
}
