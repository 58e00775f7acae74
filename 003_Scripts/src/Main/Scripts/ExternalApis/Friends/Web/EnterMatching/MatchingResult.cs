/*
 * Reports the player's matching state as the server returns it: a code, a status string, client
 * data and the battle id. Connection details for the battle are nested under connData as a
 * ConnectionData.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    public class MatchingResult : IDataSource
    {
        [JsonName(Name = "code")]
        public string Code;
        [JsonName(Name = "status")]
        public string Status;
        [JsonName(Name = "clientData")]
        public string ClientData;
        [JsonName(Name = "battleId")]
        public string BattleId;
        [JsonName(Name = "connData")]
        public ConnectionData ConnectionData;
    }
}
