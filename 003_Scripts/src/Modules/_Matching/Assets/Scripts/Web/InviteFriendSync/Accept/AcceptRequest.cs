/*
 * Names the "accept" method on the invite-sync base, with BiddingResponse as its response type.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Accept
{
    internal class AcceptRequest : InviteFriendSyncRequest
    {
        public AcceptRequest()
               : base(typeof(BiddingResponse))
        {
            this.Method = "accept";
        }
    }
}
