/*
 * Reader registered for CheckVersionResult sources; ReadCore casts the target to SessionsData and
 * the source to CheckVersionResult, and stops when either cast fails.
 */
using com.VelteRel.Sessions.Data;
using com.VelteRel.Sessions.Web.CheckVersion;
using JetBrains.Annotations;

namespace com.VelteRel.Sessions.DataSourceReaders
{
	public class CheckVersionDsr : DataSourceReaderCore
	{
		public CheckVersionDsr()
			: base(typeof(CheckVersionResult))
		{
		}
		
		
		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var sessionsData = data as SessionsData;
			var checkVersionResult = source as CheckVersionResult;
			
			if (sessionsData == null || checkVersionResult == null)
			{
				return;
			}
		}
	}
}
