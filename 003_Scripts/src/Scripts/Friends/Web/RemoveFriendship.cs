using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
    class RemoveFriendshipRequest : FriendRequest
    {
        public RemoveFriendshipRequest() : base(typeof(RemoveFriendshipResponse))
        {
            Method = "removeFriendship";
        }
    }

    class RemoveFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }

    class RemoveFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RemoveFriendshipResult Result;
    }
    
    class RemoveFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "message")]
        public string Message;
    }
}
