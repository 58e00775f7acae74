/*
 * Announces the start of the battle to clients with a BeginigBattleEvent and finishes within the
 * same Start call.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class ReportToClientsAboutStartBattleStep : GameStep
    {
        public ReportToClientsAboutStartBattleStep(IGameData gameData) : base(gameData)
        {
        }
        public override void Start(SendEvent sendEvent)
        {
            sendEvent(new BeginigBattleEvent());
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            // This id differs from the class name, so anything that looks steps up by id sees
            // StartBattleStep.
            get { return "StartBattleStep"; }
        }
    }
}
