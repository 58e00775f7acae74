/*
 * Sends clients a CreatPlayersEvent holding every zombie from the Players data, logs the zombie
 * array first, and then finishes.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class ReportToClientsThatZombisIsCreatedStep : GameStep
    {
        public override string StepId
        {
            get { return "ReportToClientsThatZombisIsCreatedStep"; }
        }

        public ReportToClientsThatZombisIsCreatedStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            // Unlike InitZombiViewModelStep, this step has no null check, so Players data must be
            // present before it starts.
            Players players = (Players) GameData.GetData<Players>();
            Zombi[] zombis = players.ToArray<Zombi>();
            DebugManager.Log("ReportToClientsThatZombisIsCreatedStep zombis = " + zombis);
            sendEvent(new CreatPlayersEvent(zombis));
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }
    }
}
