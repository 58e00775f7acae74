/*
 * Empty marker interface for data types in com.VelteRel.
 */
namespace com.VelteRel
{
    public interface IData
    {
    }
}
