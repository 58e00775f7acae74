/*
 * Bid reply type; it has the same shape as the BiddingResponse it extends.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Bid
{
    internal class BidResponse : BiddingResponse
    {
    }
}
