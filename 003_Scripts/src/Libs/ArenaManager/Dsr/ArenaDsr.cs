/*
 * Data-source reader bound to SimpleArenaResponse whose own read step leaves the data unchanged.
 */
namespace com.VelteRel.Arena
{
	public class ArenaDsr : DataSourceReaderCore
	{
		public ArenaDsr() : base(typeof(SimpleArenaResponse)){ }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			
		}
	}
}
