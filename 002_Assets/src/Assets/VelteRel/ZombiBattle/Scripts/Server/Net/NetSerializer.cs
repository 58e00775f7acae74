/*
 * Turns objects into JSON text and back using Json.NET. This is the serializer used for network
 * messages.
 */
using System;
using com.VelteRel.Serializer;
using Newtonsoft.Json;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Net
{
    public class NetSerializer : ISerializer
    {

        public NetSerializer()
        {
            
        }
        #region ISerializer implementation

        public string Serialize(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public object Deserialize(string data, Type type)
        {
            // The target type must be supplied, because the JSON text carries no type name.
            return JsonConvert.DeserializeObject(data, type);
        }

        #endregion


    }
}
