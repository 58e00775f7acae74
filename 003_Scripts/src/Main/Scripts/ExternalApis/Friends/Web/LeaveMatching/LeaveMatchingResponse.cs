/*
 * Reply to leaveMatching; it reuses MatchingResult, so leaving reports the same code, status and
 * connection fields as entering.
 */
using com.VelteRel.Matching.Web.EnterMatching;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.LeaveMatching
{
    internal class LeaveMatchingResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public MatchingResult Result;
    }
}
