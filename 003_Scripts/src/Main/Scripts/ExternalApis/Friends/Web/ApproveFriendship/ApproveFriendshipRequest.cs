/*
 * Approve-friendship request: sets Method to "approveFriendship" and expects an
 * ApproveFriendshipResponse as its reply.
 */
namespace com.VelteRel.Friends.Web.ApproveFriendship
{
    internal class ApproveFriendshipRequest : FriendRequest
    {
        public ApproveFriendshipRequest() : base(typeof(ApproveFriendshipResponse))
        {
            this.Method = "approveFriendship";
        }
    }
}
