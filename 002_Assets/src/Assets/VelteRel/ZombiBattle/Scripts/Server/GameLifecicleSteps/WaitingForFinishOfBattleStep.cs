/*
 * Runs the battle phase of a match. Start caches the shared battle state and the zombies from the
 * shared Players data, hooks every zombie event, and starts a battle timer. Most hooked events are
 * forwarded to clients through the SendEvent delegate; a kill or the timer running out instead
 * decides the result. Deciding the result sets IsFinished on the shared battle state, and a later
 * Update sees that flag, unhooks the zombies and ends the step.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class WaitingForFinishOfBattleStep : GameStep
    {
        /// <summary>
        /// Passed to TimeBattle as its starting length; Update advances the timer by whatever value
        /// the lifecycle supplies.
        /// </summary>
        public const int TIME_OF_BATTLE = 270;

        private SendEvent _sendEvent;
        private BattleStateData _battleStateData;
        private Zombi[] _zombis;
        private TimeBattle _timeBattle;

        #region implemented abstract members of GameStep

        public WaitingForFinishOfBattleStep(IGameData gameData) : base(gameData)
        {
            
        }

        public override void Start(SendEvent sendEvent)
        {
            // Stored because every event handler forwards through this delegate after Start
            // returns.
            _sendEvent = sendEvent;

            _battleStateData = GameData.GetData<BattleStateData>() as BattleStateData;

            // The zombie order here matters: BuildResultBattle compares entries 0 and 1 by index.
            _zombis = (GameData.GetData<Players>() as Players).ToArray<Zombi>();
            DebugManager.Log("WaitingForFinishOfBattleStep Start _zombis = " + _zombis);
            if (_zombis != null)
            {
                for (int i = 0; i < _zombis.Length; i++)
                {
                    _zombis[i].OnShot += OnShotHandler;
                    _zombis[i].OnAim += OnAimHandler;
                    _zombis[i].OnDamaged += OnDamagedHandler;
                    _zombis[i].OnKilled += OnKilledHandler;
                    _zombis[i].OnTeleported += OnTeleportedHandler;
                }
            }

            // A new timer is created and hooked on each Start, and OnChangedTimeHandler forwards
            // each change to clients.
            _timeBattle = new TimeBattle(TIME_OF_BATTLE);
            _timeBattle.OnChanged += OnChangedTimeHandler;

        }

        
    public override void Update(float value = 0)
    {
            if (_battleStateData != null)
            {
                // Unhooks before OnFinished so zombie events raised later no longer reach this
                // step's handlers.
                if (_battleStateData.IsFinished)
                {
                    if (_zombis != null)
                    {
                        for (int i = 0; i < _zombis.Length; i++)
                        {
                            _zombis[i].OnShot -= OnShotHandler;
                            _zombis[i].OnAim -= OnAimHandler;
                            _zombis[i].OnDamaged -= OnDamagedHandler;
                            _zombis[i].OnKilled -= OnKilledHandler;
                            _zombis[i].OnTeleported -= OnTeleportedHandler;
                        }
                    }

                    OnFinished();
                }
            }

            // The timer is still advanced on the call that finishes the step.
            _timeBattle.UpdateTime(value);

            if(_timeBattle.IsCompleted)
            {
                // Decides the result once the timer completes; the step then finishes on the next
                // Update that sees IsFinished.
                BuildResultBattle();
            }
        }

    private void OnTeleportedHandler(Zombi zombi, string teleportId)
    {
        _sendEvent(new TeleportEvent(zombi.ID, teleportId));
    }

    private void OnChangedTimeHandler()
    {
        _sendEvent(new ChangedTimeOutEvent((float)_timeBattle.Value));
    }

    private void OnDamagedHandler(Zombi zombi, int dmg)
    {
        _sendEvent(new DamageEvent(zombi.ID, dmg));
    }

    private void OnKilledHandler(Zombi zombi)
    {
        // A kill ends the battle at once, using the same damage comparison as a timeout.
        BuildResultBattle();   
    }

    /// <summary>
    /// Needs at least two zombies and shared BattleResultData. The zombie with the higher
    /// CountDamage loses: with counts 30 and 10, entry 1 wins. Equal counts set IsDraw, but
    /// WinnerID and LoserID are still filled with entries 0 and 1.
    /// </summary>
    private void BuildResultBattle()
    {
        if (_zombis != null)
        {
            var battleResultData = GameData.GetData<BattleResultData>() as BattleResultData;

            if (_zombis[0].CountDamage > _zombis[1].CountDamage)
            {

                battleResultData.WinnerID = _zombis[1].ID;
                battleResultData.LoserID = _zombis[0].ID;
                battleResultData.IsDraw = false;
            }
            else if (_zombis[0].CountDamage < _zombis[1].CountDamage)
            {

                battleResultData.WinnerID = _zombis[0].ID;
                battleResultData.LoserID = _zombis[1].ID;
                battleResultData.IsDraw = false;
            }
            else
            {
                battleResultData.WinnerID = _zombis[0].ID;
                battleResultData.LoserID = _zombis[1].ID;
                battleResultData.IsDraw = true;
            }

            _battleStateData.IsFinished = true;
        }
    }

    private void OnShotHandler(Zombi zombi)
    {

        UnityEngine.Debug.Log("OnShotHandler = "+zombi.ID);
        _sendEvent(new ShotEvent(zombi.ID, zombi.AimData.Force, zombi.AimData.Angle));
    }

    private void OnAimHandler(AimEventArg arg)
    {

        _sendEvent(new AimEvent(arg.Zombi.ID, arg.AimData.Force, arg.AimData.Angle));
    }

    #endregion
    public override string StepId
    {
        get
        {
        	// Returned as the step's identifier.
        	return "WaitingForFinishOfBattleStep";
        }
    }

    
    }
}
