/*
 * Loads the battle map named in BSMapInfo additively, so the server scene holding
 * NetServerInitialization stays loaded, and optionally starts a game controller. The constructor
 * that takes a controller rejects null with ArgumentNullException. The parameterless one leaves
 * the controller null, which makes Start skip StartGame, as in NetServerInitialization.
 */
using System;
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Debug;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps
{
    public class StartGameStep : BSBaseLifecycleStep
    {
        private readonly BSGameController _gameController;

        public StartGameStep(BSGameController gameController)
        {
            if (gameController == null) throw new ArgumentNullException("gameController");
            _gameController = gameController;
        }

        public StartGameStep()
        {
            
        }

        public override void Start()
        {
            var mapInfo = (BSMapInfo)BSManager.ServerInfo.GetInfo<BSMapInfo>();
            DebugManager.Log("---StartGameStep Start mapInfo.Map " + mapInfo.Map);
            Application.LoadLevelAdditive(mapInfo.Map);
            if (_gameController != null) _gameController.StartGame();
            OnFinished();
        }

        public override string StepId
        {
            get { return "Start game step"; }
        }
    }
}
