/*
 * Serializes objects to JSON with JsonFx and deserializes JSON into a given type, also accepting
 * object keys written without quotes.
 */
using Pathfinding.Serialization.JsonFx;
using System;

namespace com.VelteRel.Serializer
{
    public class JsonFxSerializer : ISerializer
    {
        public JsonFxSerializer()
        {
        }

        public string Serialize(object data)
        {
          return JsonWriter.Serialize(data);
        }

        public object Deserialize(string data, Type type)
        {
          return new JsonReader(data, new JsonReaderSettings { AllowUnquotedObjectKeys = true }).Deserialize(type);
        }
    }
}
