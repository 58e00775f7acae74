/*
 * Defines the bid call of the invite exchange, which is answered with a BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Bid
{
    internal class BidRequest : InviteFriendSyncRequest
    {
        public BidRequest() : base(typeof(BiddingResponse))
        {
            this.Method = "bid";
        }
    }
}
