/*
 * Waits until the connected clients report ready. Start fetches GameServerData once, and each
 * Update compares its ready count with its connected count, calling OnFinished when the two are
 * equal.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class WaitingForClientsReadyToPlayStep : GameStep
    {
        private GameServerData _serverData;

        public WaitingForClientsReadyToPlayStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            _serverData = (GameServerData) GameData.GetData<GameServerData>();
        }

        public override void Update(float value = 0)
        {
            // The test is equality, not at-least. With zero connected and zero ready, the step
            // finishes on its first update after Start.
            if (_serverData != null && _serverData.NumberOfReadyToStart == _serverData.CountOfConnected)
            {
                OnFinished();
            }
        }

        public override string StepId
        {
            get { return "Waiting for clients ready to playStep"; }
        }
    }
}
