/*
 * Base parameters for friends calls, carrying the caller's identity under the JSON key identity.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web
{
    internal class FriendRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
