/*
 * Converts objects to strings and back, with the target type given on deserialization.
 */
namespace com.VelteRel.Serializer
{
	public interface ISerializer
	{
		string Serialize(object data);
		object Deserialize(string data, System.Type type);
	}
}
