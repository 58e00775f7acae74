/*
 * Shuts the server down after a short delay. Start builds a timer and hooks Quit to its
 * completion. Update passes elapsed time to the timer. Quit disconnects the network server,
 * requests application quit and then calls OnFinished.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;
using com.VelteRel.Net;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class EndGameStep : GameStep
    {
        // Seconds left to the battle result report and the last messages before the server quits.
        private const float QUIT_DELAY = 1f;

        private Extrapolator _quitTimer;

        public EndGameStep(IGameData gameData) : base(gameData)
        {
        }
        
        public override void Start(SendEvent sendEvent)
        {
            _quitTimer = new Extrapolator(QUIT_DELAY);
            _quitTimer.OnCompleted += Quit;
            _quitTimer.Start();
        }

        public override void Update(float value = 0)
        {
            // Until Start has created the timer it is null, so updates that arrive earlier are
            // ignored.
            if (_quitTimer != null) _quitTimer.Update(value);
        }

        private void Quit()
        {
            // The network server is disconnected before the quit request is made.
            NetServer.Disconnect();
			UnityEngine.Application.Quit();

            OnFinished();
        }

        public override string StepId
        {
            get { return "EndGameStep"; }
        }
    }
}
