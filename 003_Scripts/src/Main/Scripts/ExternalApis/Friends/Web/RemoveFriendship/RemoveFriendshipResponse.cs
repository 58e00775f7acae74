/*
 * Reply to removeFriendship; its result payload is parsed into a RemoveFriendshipResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
    internal class RemoveFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RemoveFriendshipResult Result;
    }

}
