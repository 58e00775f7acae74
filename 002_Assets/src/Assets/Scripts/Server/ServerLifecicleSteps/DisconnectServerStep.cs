/*
 * Shuts the battle server down after its configured lifetime. Start arms a timer from
 * BSServerTimeLifeInfo, NetServerInitialization.Update feeds it frame time, and completion
 * disconnects the network and quits the application.
 */
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Net;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps
{
    public class DisconnectServerStep : BSBaseLifecycleStep
    {
        private Extrapolator _extrapolator;

        public override void Start()
        {
            var infoServerTimeLife = (BSServerTimeLifeInfo)BSManager.ServerInfo.GetInfo<BSServerTimeLifeInfo>();
            _extrapolator = new Extrapolator(infoServerTimeLife.ServerTimeLife, 0f);
            _extrapolator.OnCompleted += OnCompleted;
            _extrapolator.Start();

            // Finishes at once so the lifecycle does not wait for the timer.
            OnFinished();
        }

        public override string StepId
        {
            get { return "DisconnectServerStep"; }
        }

        private void OnCompleted()
        {
            NetServer.Disconnect();
            Application.Quit();
        }

        public void UpdateTime(float dlTime)
        {
            // Receives the negated frame delta; calls before Start has created the timer are
            // ignored.
            if(_extrapolator != null) _extrapolator.Update(-dlTime);
        }
    }
}
