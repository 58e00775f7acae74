/*
 * Reports the battle outcome to the web backend. Start gathers the result data, the battle id, the
 * bet id and value, and the code info from server info. It derives the battle type, passes
 * everything to Matching.BattleIsFinished and finishes without waiting for any update.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using com.VelteRel;
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Matching;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class ReportToWebBattleResultStep : GameStep
    {
        public ReportToWebBattleResultStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            BattleResultData data = (BattleResultData)GameData.GetData<BattleResultData>();
            var baseServerInfo = (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            var matching = new Matching(UnityWebController.WebController);
            BSBetInfo betInfo = (BSBetInfo)BSManager.ServerInfo.GetInfo<BSBetInfo>();
            BSCodeInfo codeInfo = (BSCodeInfo) BSManager.ServerInfo.GetInfo<BSCodeInfo>();
            // A null or empty code means a random battle, and any other code means a friendly one.
            // For example, Code "" gives random and Code "AB12" gives friendly.
            BattleType battleType = string.IsNullOrEmpty(codeInfo.Code) ? BattleType.random : BattleType.friendly;
            
            matching.BattleIsFinished(baseServerInfo.BattleId, data.WinnerID, data.LoserID, betInfo.BetId, betInfo.BetValue, data.IsDraw, battleType);
            
            // OnFinished is called as soon as BattleIsFinished returns.
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "ReportToWebBattleResultStep"; }
        }
    }
}
