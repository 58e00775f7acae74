/*
 * Maps the battle-result reply. The "result" object becomes a GetBattleResult, which is the type
 * BattleResultDsr is registered for.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.Web.GetBattleResult
{
    internal class GetBattleResultResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetBattleResult Result;
    }
    
    internal class GetBattleResult : IDataSource
    {
        [JsonName(Name = "status")]
        public string Status;
        [JsonName(Name = "battleResult")]
        public BattleResultData BattleResult;
    }
}
