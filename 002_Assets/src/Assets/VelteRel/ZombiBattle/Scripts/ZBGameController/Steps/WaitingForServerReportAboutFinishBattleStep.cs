/*
 * Relays server-driven battle events from each model Zombi to its ZombiView until BattleData
 * reports that the battle has finished. Start subscribes to every player's shot, aim and damage
 * events, and Update polls BattleIsFinished, removes those handlers and finishes. Each handler
 * finds the view by ID: the local player's ID maps to YouZombi, and any other ID maps to the
 * matching EnemyZombi entry. When a shot's bullet is destroyed, an EndShotEvent carrying the local
 * player's ID is sent.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using System.Linq;

public class WaitingForServerReportAboutFinishBattleStep : GameStep
{

    BattleData _battleData;
    SendEvent _sendEvent;
    Zombi[] _zombis;
    private readonly ZBCamera _camera;

    public WaitingForServerReportAboutFinishBattleStep (IGameData gameData, ZBCamera camera) : base(gameData) 
    {
        if (camera == null)
        {
            throw new ArgumentNullException("camera");
        }
    }

    public override void Start(SendEvent sendEvent)
    {       
        // The sender is kept so that DestroyBullet, which runs later from the view's shot
        // callback, can still send events.
        _sendEvent = sendEvent;
        _battleData = (BattleData)GameData.GetData<BattleData>();
        _zombis = ((Players)GameData.GetData<Players>()).ToArray<Zombi>();

        if (_zombis != null)
        {
            for (int i = 0; i < _zombis.Length; i++)
            {
                _zombis[i].OnShot += OnShotHandler;
                _zombis[i].OnAim += OnAimHandler;
                _zombis[i].OnDamaged += OnDamagedHandler;
            }
        }
    }

    public override void Update(float value = 0)
    {
        if(_battleData != null && _battleData.BattleIsFinished)
        { 
            if (_zombis != null)
            {
                for (int i = 0; i < _zombis.Length; i++)
                {
                    // The handlers are removed before finishing so that these model zombies stop
                    // driving their views once the battle is over.
                    _zombis[i].OnShot -= OnShotHandler;
                    _zombis[i].OnAim -= OnAimHandler;
                    _zombis[i].OnDamaged -= OnDamagedHandler;
                }
            }
            OnFinished();
        }
    }

    private void OnDamagedHandler(Zombi zombi, int dmg)
    {
        var targetZombi = _battleData.YouID == zombi.ID ? _battleData.YouZombi : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;
        if (targetZombi != null)
        {
            targetZombi.Damaged(dmg);
        }
    }

    private void OnAimHandler(AimEventArg arg)
    {
        var targetZombi = _battleData.YouID == arg.Zombi.ID ? _battleData.YouZombi : _battleData.EnemyZombi.Where(z => z.EnemyID == arg.Zombi.ID).FirstOrDefault().Zombie;
        if (targetZombi != null)
        {
            targetZombi.Aim(arg.AimData.Force, arg.AimData.Angle);
        }
    }

    private void OnShotHandler(Zombi zombi)
    {
        var targetZombi = _battleData.YouID == zombi.ID ? _battleData.YouZombi : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;

        if (targetZombi != null)
        {
            // The aim from the model's AimData is applied before shooting so that the shot uses
            // the server's force and angle.
            targetZombi.Aim(zombi.AimData.Force, zombi.AimData.Angle);
            targetZombi.Shoot(DestroyBullet);
        }
    }

    private void DestroyBullet()
    {
        _sendEvent(new EndShotEvent(_battleData.YouID));
    }

    public override string StepId
    {
        get
        {
            return "WaitingForServerReportAboutFinishBattleStep";
        }
    }
}
