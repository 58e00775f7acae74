/*
 * Defines the leaveMatching matcher call, expecting LeaveMatchingResponse as its reply type.
 */
namespace com.VelteRel.Matching.Web.LeaveMatching
{
    internal class LeaveMatchingRequest : ClientMatchingRequest
    {
        public LeaveMatchingRequest() : base(typeof(LeaveMatchingResponse))
        {
            this.Method = "leaveMatching";
        }
    }
}
