/*
 * Accept reply type; it inherits every field from BiddingResponse and adds none.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Accept
{
    internal class AcceptResponse : BiddingResponse
    {
    }
}
