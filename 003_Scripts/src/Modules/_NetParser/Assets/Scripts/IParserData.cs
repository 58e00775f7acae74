/*
 * Empty marker interface in the network parse namespace.
 */
namespace com.VelteRel.Net.Parse
{
    public interface IParserData
    {
    }
}
