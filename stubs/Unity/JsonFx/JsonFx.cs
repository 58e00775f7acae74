// Stand-in for Pathfinding.Serialization.JsonFx (the A* Pathfinding fork of JsonFx): hands on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Pathfinding.Serialization.JsonFx
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonNameAttribute : Attribute
    {
        public JsonNameAttribute()
        {
        }

        public JsonNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnoreAttribute : Attribute
    {
    }

    public class JsonDeserializationException : Exception
    {
        public JsonDeserializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class JsonReaderSettings
    {
        // Newtonsoft.Json always reads unquoted keys.
        public bool AllowUnquotedObjectKeys { get; set; }
    }

    public class JsonReader
    {
        private readonly string _input;

        /// <summary>
        /// The settings are not kept, so keys without quotes are read even when
        /// AllowUnquotedObjectKeys is false, which JsonFx would refuse.
        /// </summary>
        public JsonReader(string input, JsonReaderSettings settings)
        {
            _input = input;
        }

        public object Deserialize(Type type)
        {
            try
            {
                return JsonConvert.DeserializeObject(_input, type, JsonWriter.Settings);
            }
            catch (JsonException e)
            {
                throw new JsonDeserializationException(e.Message, e);
            }
        }
    }

    public class JsonWriter
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new JsonNameContractResolver(),
            Converters = { new StringEnumConverter() },
            DateParseHandling = DateParseHandling.None
        };

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }
    }

    // Names members by [JsonName], drops [JsonIgnore], and reaches non-public members that carry [JsonName].
    internal class JsonNameContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            var members = base.GetSerializableMembers(objectType);
            members.AddRange(objectType.GetMembers(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(m => (m is FieldInfo || m is PropertyInfo) && m.IsDefined(typeof(JsonNameAttribute))));
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            var name = member.GetCustomAttribute<JsonNameAttribute>();
            if (name != null)
            {
                property.PropertyName = name.Name;
                property.Readable = true;
            }
            var propertyInfo = member as PropertyInfo;
            property.Writable = propertyInfo != null ? propertyInfo.GetSetMethod(true) != null : !((FieldInfo) member).IsInitOnly;
            property.Ignored = member.IsDefined(typeof(JsonIgnoreAttribute));
            return property;
        }
    }
}
