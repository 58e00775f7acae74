/*
 * Decline reply type that reuses the EnterMatchingResponse shape without adding fields.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Decline
{
    internal class DeclineResponse : EnterMatchingResponse
    {
    }
}
