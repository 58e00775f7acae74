/*
 * Approve reply type; it adds nothing to the BiddingResponse shape it extends.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Approve
{
    internal class ApproveResponse : BiddingResponse
    {
    }
}
