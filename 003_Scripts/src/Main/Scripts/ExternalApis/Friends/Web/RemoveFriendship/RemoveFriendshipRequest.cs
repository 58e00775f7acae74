/*
 * Defines the removeFriendship call against the friends endpoint, expecting
 * RemoveFriendshipResponse as the reply.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
    internal class RemoveFriendshipRequest : FriendRequest
    {
        public RemoveFriendshipRequest() : base(typeof(RemoveFriendshipResponse))
        {
            this.Method = "removeFriendship";
        }
    }
}
