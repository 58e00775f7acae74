/*
 * OfferBid reply type; it is identical in shape to BiddingResponse.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.OfferBid
{
    internal class OfferBidResponse : BiddingResponse
    {
    }
}
