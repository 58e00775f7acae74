/*
 * Shared reply for the approve, bid, disprove and offerBid calls: its result payload wraps the
 * current BiddingData under the key state.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class BiddingResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public BiddingResult Result;
    }

    public class BiddingResult : IDataSource
    {
        [JsonName(Name = "state")]
        public BiddingData State;
    }
}
