/*
 * Defines the disprove call of the invite exchange, which is answered with a BiddingResponse like
 * the others.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Disprove
{
    internal class DisproveRequest : InviteFriendSyncRequest
    {
        public DisproveRequest() : base(typeof(BiddingResponse))
        {
            this.Method = "disprove";
        }
    }
}
