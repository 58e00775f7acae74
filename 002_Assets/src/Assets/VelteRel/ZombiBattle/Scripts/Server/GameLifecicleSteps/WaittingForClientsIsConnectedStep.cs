/*
 * Waits until the shared server data reports that exactly two clients are connected, then finishes
 * the step. Update polls the count and logs each change of it.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class WaittingForClientsIsConnectedStep : GameStep
    {

        private const int NUMBER_OF_ZOMBIS = 2;

        private GameServerData _serverData;
        /// <summary>
        /// Starts at -1 so that the first count Update reads is logged.
        /// </summary>
        private int _countOfConnected = -1;
        #region implemented abstract members of GameStep

        public WaittingForClientsIsConnectedStep(IGameData gameData) : base(gameData)
        {
            
        }

        public override void Start(SendEvent sendEvent)
        {
            _serverData = GameData.GetData<GameServerData>() as GameServerData;
        }

        
    public override void Update(float value = 0)
    {
            
            if (_serverData != null)
            {
                if (_countOfConnected != _serverData.CountOfConnected)
                {
                    _countOfConnected = _serverData.CountOfConnected;
                    DebugManager.Log("_serverData.CountOfConnected = " + _countOfConnected);
                }

                // Only an exact match with the required count ends the step.
                if (_serverData.CountOfConnected == NUMBER_OF_ZOMBIS)
                {
                    OnFinished();
                }
            }
    }

        #endregion
    public override string StepId
    {
        get
        {
            return "WaittingForClientsIsConnectedStep";
        }
    }
    }
}
