/*
 * Names the "decline" method on the invite-sync base and reads its reply as DeclineResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Decline
{
    internal class DeclineRequest : InviteFriendSyncRequest
    {
        public DeclineRequest()
               : base(typeof(DeclineResponse))
        {
            this.Method = "decline";
        }
    }
}
