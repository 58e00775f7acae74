/*
 * Reply to enterMatching; its result payload is a MatchingResult, a shape also used by the
 * checkStatus and leaveMatching replies.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    internal class EnterMatchingResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public MatchingResult Result;
    }
}
