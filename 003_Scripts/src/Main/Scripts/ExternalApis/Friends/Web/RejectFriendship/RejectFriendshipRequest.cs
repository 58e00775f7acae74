/*
 * Defines the rejectFriendship call against the friends endpoint; the reply is parsed as
 * RejectFriendshipResponse.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RejectFriendship
{
    internal class RejectFriendshipRequest : FriendRequest
    {
        public RejectFriendshipRequest() : base(typeof(RejectFriendshipResponse))
        {
            this.Method = "rejectFriendship";
        }
    }
}
