/*
 * Adds bet id, bet value and game id to the inherited invite-sync parameters, under the JSON keys
 * betId, betValue and gameId.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Accept
{
    public class AcceptRequestParams : InviteFriendSyncParams
    {
        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;

        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
