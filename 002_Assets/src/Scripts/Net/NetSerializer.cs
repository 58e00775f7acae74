/*
 * Implements ISerializer with Newtonsoft.Json, turning objects into JSON strings and back into a
 * requested runtime type.
 */
using com.VelteRel.Serializer;
using Newtonsoft.Json;
using System;

public class NetSerializer : ISerializer
{
    public string Serialize(object data)
    {
        return JsonConvert.SerializeObject(data);
    }

    public object Deserialize(string data, Type type)
    {
        return JsonConvert.DeserializeObject(data, type);
    }
}
