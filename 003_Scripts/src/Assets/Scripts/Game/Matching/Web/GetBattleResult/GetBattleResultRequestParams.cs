/*
 * Adds "battleId" to the "identity" key inherited from AccountRequestParams.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Account.Web;

namespace com.VelteRel.Matching.Web.GetBattleResult
{
    internal class GetBattleResultRequestParams : AccountRequestParams
    {
        [JsonName(Name = "battleId")]
        public string BattleId;
    }
}
