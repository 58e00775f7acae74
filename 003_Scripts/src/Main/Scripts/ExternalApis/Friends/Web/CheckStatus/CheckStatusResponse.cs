/*
 * Reuses the enterMatching reply shape, so a status check yields the same MatchingResult fields.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.CheckStatus
{
    internal class CheckStatusResponse : EnterMatchingResponse
    {
    }
}
