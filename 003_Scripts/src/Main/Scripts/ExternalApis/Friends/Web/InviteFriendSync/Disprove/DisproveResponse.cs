/*
 * Disprove reply type; it adds no fields to BiddingResponse.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Disprove
{
    internal class DisproveResponse : BiddingResponse
    {
    }
}
