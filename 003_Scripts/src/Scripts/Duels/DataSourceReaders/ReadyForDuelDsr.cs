/*
 * Turns a ready-for-duel result into a callback value. When accept is true, the value is a new
 * Duel with Id "0" and all other fields null. When accept is false or the source has another type,
 * the value is null.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web.ReadyForDuel;

namespace com.VelteRel.Duels.DataSourceReaders
{
	public class ReadyForDuelDsr : DataSourceReaderWrapper
	{
		public ReadyForDuelDsr(IDataSourceReader childReader) : base(childReader,
			typeof(ReadyForDuelResult))
		{	
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			ReadyForDuelResult readyForDuelResult = source as ReadyForDuelResult;
			
			if(readyForDuelResult != null && readyForDuelResult.accept == true)
			{
				if(callback != null)
				{	
					callback.Invoke(new Duel("0", null, null, null, null));
				}
			}
			else if(callback != null)
			{
				callback.Invoke(null);
			}
		}
	}
}
