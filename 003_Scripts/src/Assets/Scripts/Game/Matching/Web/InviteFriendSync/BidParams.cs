/*
 * Adds "bid" to the "identity" and "code" keys inherited from InviteFriendSyncParams.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class BidParams : InviteFriendSyncParams
    {
        [JsonName(Name="bid")]
        public int Bid;
    }
}
