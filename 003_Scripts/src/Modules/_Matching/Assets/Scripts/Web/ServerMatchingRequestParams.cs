/*
 * Parameters for server matching calls: a battle id and connection data, under the JSON keys
 * battleId and connData.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web
{
    public class ServertMatchingRequestParams : RequestParamsBase
    {
        [JsonName(Name = "battleId")]
        public string BattleId;

        [JsonName(Name = "connData")]
        public ConnectionData ConnectionData;
    }
}
