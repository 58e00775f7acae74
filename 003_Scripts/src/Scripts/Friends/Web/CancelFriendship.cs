/*
 * Wire types for the cancelFriendship call, built on FriendRequest. The params add the friend id,
 * and the result returns that friend id, which CancelFriendshipDsr removes from the FriendList,
 * plus a server message.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Friends.Web.CancelFriendship
{
    class CancelFriendshipRequest : FriendRequest
    {
        public CancelFriendshipRequest() : base(typeof(CancelFriendshipResponse))
        {
            Method = "cancelFriendship";
        }
    }

    class CancelFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }

    class CancelFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public CancelFriendshipResult Result;
    }
    
    class CancelFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "message")]
        public string Message;
    }
}
