/*
 * Payload of the createFriendship reply, which gives the new friend's id and name plus a server
 * message, mapped from the friendId, friendName and message keys.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
        [JsonName(Name = "friendName")]
        public string FriendName;
        [JsonName(Name = "message")]
        public string Message;
    }
}
