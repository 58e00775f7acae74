using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Net;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class EndGameStep : GameStep
    {
        public EndGameStep(IGameData gameData) : base(gameData)
        {
        }
        
        public override void Start(SendEvent sendEvent)
        {
            NetServer.Disconnect();
			UnityEngine.Application.Quit();

            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "EndGameStep"; }
        }
    }
}
