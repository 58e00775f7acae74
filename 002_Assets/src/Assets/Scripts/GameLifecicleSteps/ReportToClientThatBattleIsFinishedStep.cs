/*
 * Sends clients a BattleFinishedEvent with the winner and loser IDs taken from the stored
 * BattleResultData, then finishes.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class ReportToClientThatBattleIsFinishedStep : GameStep
    {
        public ReportToClientThatBattleIsFinishedStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            // BattleResultData must already be in game data; if it is absent, the cast yields null
            // and reading WinnerID throws. The IsDraw flag is not included in the event.
            BattleResultData resultData = (BattleResultData)GameData.GetData<BattleResultData>();
            sendEvent(new BattleFinishedEvent(resultData.WinnerID, resultData.LoserID));

            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "ReportToClientThatBattleIsFinishedStep"; }
        }
    }
}
