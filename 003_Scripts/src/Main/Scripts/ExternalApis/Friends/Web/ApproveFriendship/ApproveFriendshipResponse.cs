/*
 * Describes the approve-friendship call: the outgoing parameters name the friend by id beside the
 * inherited identity, and the reply carries its outcome under the JSON key result.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.ApproveFriendship
{
    internal class ApproveFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }

    internal class ApproveFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ApproveFriendshipResult Result;
    }
}
