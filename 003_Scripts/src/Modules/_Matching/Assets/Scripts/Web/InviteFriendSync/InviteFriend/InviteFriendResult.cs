/*
 * Result object carrying the invitation code from the JSON "code" key.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend
{
    public class InviteFriendResult : IDataSource
    {
        [JsonName(Name = "code")]
        public string Code;
    }
}
