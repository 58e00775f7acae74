/*
 * Delegate that takes the IData a data-source reader works on.
 */
namespace com.VelteRel
{
	public delegate void DataSourceReaderCallback(IData data);
}
