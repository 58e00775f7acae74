/*
 * Reply to getFriendshipList, whose result payload is parsed into a GetFriendshipListResult that
 * holds the friend entries.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.GetFriendshipList
{
    internal class GetFriendshipListResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetFriendshipListResult Result;
    }
}
