/*
 * Invite reply whose JSON "result" object is read into an InviteFriendResult that holds the
 * invitation code.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend
{
    internal class InviteFriendResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public InviteFriendResult Result;
    }
}
