// Stand-in for JsonFx.Json (JsonFx 1.x): hands on to Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
    public class JsonReader
    {
        private readonly string _input;

        public JsonReader(string input)
        {
            _input = input;
        }

        public T Deserialize<T>()
        {
            return JsonConvert.DeserializeObject<T>(_input, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        // Untyped: objects become Dictionary<string, object>, arrays object[], integers int (long when too big).
        public static object Deserialize(string value)
        {
            return ToPlain(JToken.ReadFrom(new JsonTextReader(new StringReader(value)) { DateParseHandling = DateParseHandling.None }));
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject) token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
                case JTokenType.Array:
                    return token.Select(ToPlain).ToArray();
                case JTokenType.Integer:
                    var number = (long) token;
                    return number >= int.MinValue && number <= int.MaxValue ? (object) (int) number : number;
                default:
                    return ((JValue) token).Value;
            }
        }
    }

    public class JsonWriter
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, new StringEnumConverter());
        }
    }
}
