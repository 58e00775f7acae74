/*
 * Runs the OnStartSendIDs callback if one is set, then finishes within the same Start call.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class PresynchStep : GameStep
    {
        public Action OnStartSendIDs;

        public PresynchStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            if (OnStartSendIDs != null)
            {
                // The callback runs synchronously, so whatever it does completes before OnFinished
                // is called.
                OnStartSendIDs();
            }

            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "PresynchStep"; }
        }
    }
}
