/*
 * Defines the approve step of the invite-friend exchange; the reply is parsed as a BiddingResponse
 * carrying the bidding state.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Approve
{
    internal class ApproveRequest : InviteFriendSyncRequest
    {
        public ApproveRequest() : base(typeof(BiddingResponse))
        {
            this.Method = "approve";
        }
    }
}
