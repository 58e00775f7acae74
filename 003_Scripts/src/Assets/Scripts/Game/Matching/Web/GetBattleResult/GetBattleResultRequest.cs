/*
 * Requests a battle's result from "/api/v1/internal" with Method "getBattleResult". The reply is
 * read as GetBattleResultResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.GetBattleResult
{
    internal class GetBattleResultRequest : RequestBase
    {
        public GetBattleResultRequest()
            : base("/api/v1/internal", typeof(GetBattleResultResponse))
        {
            Method = "getBattleResult";
        }
    }
}
