/*
 * Pairs a type string with a data string under the JSON keys "type" and "data"; the empty
 * constructor leaves both null.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Net.Parse
{
    internal class ParserData
    {
        [JsonName(Name = "type")]
        public string Type;

        [JsonName(Name = "data")]
        public string Data;

        public ParserData()
        {
        }

        public ParserData(string type, string data)
        {
            Type = type;
            Data = data;
        }
    }
}
