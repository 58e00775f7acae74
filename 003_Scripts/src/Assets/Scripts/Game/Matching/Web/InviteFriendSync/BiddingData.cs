/*
 * Maps the four bidding keys. They are the same four values BiddingState holds: bidding, ready,
 * bid and oppReady.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class BiddingData : IDataSource
    {
        [JsonName(Name="bidding")]
        public bool Bidding;

        [JsonName(Name="ready")]
        public bool Ready;

        [JsonName(Name = "bid")]
        public int Bid;

        [JsonName(Name="oppReady")]
        public bool OppReady;
    }
}
