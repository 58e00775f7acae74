/*
 * Reply to createFriendship, whose payload under result is parsed into a CreateFriendshipResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public CreateFriendshipResult Result;
    }
}
