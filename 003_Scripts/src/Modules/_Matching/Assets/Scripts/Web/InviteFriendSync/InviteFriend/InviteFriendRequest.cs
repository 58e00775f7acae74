/*
 * Names the "inviteFriend" method on the invite-sync base, with InviteFriendResponse as its
 * response type.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend
{
    internal class InviteFriendRequest : InviteFriendSyncRequest
    {
        public InviteFriendRequest()
               : base(typeof(InviteFriendResponse))
        {
            this.Method = "inviteFriend";
        }
    }
}
