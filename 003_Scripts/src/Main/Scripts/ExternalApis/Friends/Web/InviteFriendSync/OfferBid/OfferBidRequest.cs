/*
 * Defines the offerBid call of the invite exchange; its reply is read as a BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.OfferBid
{
    internal class OfferBidRequest : InviteFriendSyncRequest
    {
        public OfferBidRequest() : base(typeof(BiddingResponse))
        {
            this.Method = "offerBid";
        }
    }
}
