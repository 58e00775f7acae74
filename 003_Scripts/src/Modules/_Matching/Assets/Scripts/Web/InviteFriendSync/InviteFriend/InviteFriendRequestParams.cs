/*
 * Invite parameters built on ClientMatchingRequestParams rather than the invite-sync parameters,
 * adding friend id, bet id, bet value and game id under matching JSON keys.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend
{
    public class InviteFriendRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;

        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
