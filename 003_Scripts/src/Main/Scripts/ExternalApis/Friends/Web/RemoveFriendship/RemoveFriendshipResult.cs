/*
 * Payload of the removeFriendship reply, which gives the affected friend's id and a server message
 * from the friendId and message keys.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
    internal class RemoveFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
        [JsonName(Name = "message")]
        public string Message;
    }
}
