/*
 * Parameters for createFriendship; the field named Friend is written under the JSON key friendId,
 * beside the inherited identity.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string Friend;
    }
}
