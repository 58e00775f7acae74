/*
 * BiddingState holds the bidding flags for a match: whether bidding is open, whether this side and
 * the opponent are ready, and the current bid. BidResultDsr fills it through its internal setters.
 */
namespace com.VelteRel.Matching.Data
{
    public class BiddingState : IData
    {
        public BiddingState()
        {
        }

        public bool Bidding { get; internal set; }

        public bool Ready { get; internal set; }

        public int Bid { get; internal set; }

        public bool OppReady { get; internal set; }
    }
}
