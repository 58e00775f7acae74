/*
 * Reply to rejectFriendship; its result payload is parsed into a RejectFriendshipResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RejectFriendship
{
    internal class RejectFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RejectFriendshipResult Result;
    }
}
