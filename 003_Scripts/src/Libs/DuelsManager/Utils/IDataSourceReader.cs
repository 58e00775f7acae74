/*
 * Reads a data source into a data object, optionally notifying a callback.
 */
using Object = System.Object;

namespace com.VelteRel
{
	public interface IDataSourceReader
	{
		void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource;
	}
}
