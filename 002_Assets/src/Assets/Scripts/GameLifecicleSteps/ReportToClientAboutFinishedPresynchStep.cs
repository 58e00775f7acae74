/*
 * Tells clients that presynchronisation is done by sending a PresynchProcessIsFinishedEvent
 * through the supplied sendEvent delegate, then finishes. Updates do nothing.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Controller.Events;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class ReportToClientAboutFinishedPresynchStep : GameStep
    {
        public ReportToClientAboutFinishedPresynchStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            sendEvent(new PresynchProcessIsFinishedEvent());
            // OnFinished is called after sendEvent, so the event is handed off before the step
            // ends.
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "ReportToClientAboutFinishedPresynchStep"; }
        }
    }
}
