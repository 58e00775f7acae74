/*
 * Wire types for searching a player. The request uses the searchFriendship method and the params
 * send the searched username under the friend key. The result's friendId and friendName become the
 * id and name of the Friend that SearchForFriendsDsr builds.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Debug;
using com.VelteRel.Web;

namespace com.VelteRel.Friends.Web.SearchForFriends
{
    class SearchForFriendsRequest : FriendRequest
    {
        public SearchForFriendsRequest() : base(typeof(SearchForFriendsResponse))
        {
            Method = "searchFriendship";
        }
    }

    class SearchForFriendsRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friend")]
        public string Username;
    }

    class SearchForFriendsResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public SearchForFriendsResult Result;
    }
    
    class SearchForFriendsResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "friendName")]
        public string Username;
    }
}
