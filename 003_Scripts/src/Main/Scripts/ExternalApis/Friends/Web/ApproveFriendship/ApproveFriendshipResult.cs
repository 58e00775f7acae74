/*
 * Holds the result part of the approve-friendship reply, which is the friend's id and a message,
 * read from the JSON keys friendId and message.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.ApproveFriendship
{
    internal class ApproveFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
        [JsonName(Name = "message")]
        public string Message;
    }
}
