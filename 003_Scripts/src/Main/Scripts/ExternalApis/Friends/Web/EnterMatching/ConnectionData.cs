/*
 * Holds where to connect for a matched battle: the server host and port plus the map, each read
 * from its same-named JSON key, along with a BattleId field.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Data
{
    public class ConnectionData : IData
    {
        public string BattleId;

        [JsonName(Name = "host")]
        public string Host;

        [JsonName(Name = "port")]
        public int Port;

        [JsonName(Name = "map")]
        public string Map;
    }
}
