/*
 * Empty marker interface for data sources in com.VelteRel.
 */
namespace com.VelteRel
{
    public interface IDataSource
    {
    }
}
