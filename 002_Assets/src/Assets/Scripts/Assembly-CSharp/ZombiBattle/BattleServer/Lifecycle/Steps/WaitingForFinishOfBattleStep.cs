/*
 * Runs the live phase of a versus battle. Start subscribes to the shot, aim, damage, kill and
 * teleport events of every zombie in Players, and the handlers replay those events on the matching
 * ZombiView. A kill writes a BattleResult and sets BattleIsFinished. Update polls that flag each
 * frame, detaches every handler and then finishes, so the step ends on the first Update after the
 * deciding kill.
 */
using System.Linq;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Matching.Data;

public class WaitingForFinishOfBattleStep : GameStep
{
    private SendEvent _sendEvent;
    private BattleData       _battleData;
    private Zombi[]          _zombis;

    public WaitingForFinishOfBattleStep(IGameData gameData)
        : base(gameData)
    {
    }

    public override string StepId
    {
        get { return "WaitingForFinishOfBattleStep"; }
    }

    public override void Start(SendEvent sendEvent)
    {
        _battleData = (BattleData) GameData.GetData<BattleData>();
        // The array is kept so that Update unsubscribes exactly the zombies subscribed here.
        _zombis = ((Players) GameData.GetData<Players>()).ToArray<Zombi>();

        DebugManager.Log("WaitingForFinishOfBattleStep Start _zombis = " + _zombis);

        if (_zombis != null)
            for (int i = 0; i < _zombis.Length; i++)
            {
                _zombis[i].OnShot += OnShotHandler;
                _zombis[i].OnAim += OnAimHandler;
                _zombis[i].OnDamaged += OnDamagedHandler;
                _zombis[i].OnKilled += OnKilledHandler;
                _zombis[i].OnTeleported += OnTeleportedHandler;
            }
    }

    public override void Update(float value = 0)
    {
        // Handlers are removed before OnFinished so the zombies stop calling into this step once
        // it has ended.
        if (_battleData != null && _battleData.BattleIsFinished)
        {
            if (_zombis != null)
                for (int i = 0; i < _zombis.Length; i++)
                {
                    _zombis[i].OnShot -= OnShotHandler;
                    _zombis[i].OnAim -= OnAimHandler;
                    _zombis[i].OnDamaged -= OnDamagedHandler;
                    _zombis[i].OnKilled -= OnKilledHandler;
                    _zombis[i].OnTeleported -= OnTeleportedHandler;
                }

            OnFinished();
        }
    }

    private void OnTeleportedHandler(Zombi zombi, string teleportId)
    {
    }

    private void OnDamagedHandler(Zombi zombi, int dmg)
    {
        // A model zombie maps to the local view when its ID equals YouID; otherwise it maps to the
        // enemy view whose EnemyID matches.
        ZombiView v = _battleData.YouID == zombi.ID
            ? _battleData.YouZombi
            : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;

        if (v != null) v.Damaged(dmg);
    }

    private void OnKilledHandler(Zombi zombi)
    {
        // Resets the result, then walks the zombies. If the killed entry carries the account
        // identity, the local player lost and the loop stops; every other non-null entry marks the
        // local player as winner. With [player, bot] and the bot killed, both indices set a win;
        // with the player killed, index 0 sets the loss and breaks.
        if (_zombis != null)
        {
            _battleData.SetBattleResult(new BattleResultData());
            for (int i = 0; i < _zombis.Length; i++)
            {
                if (_zombis[i] != null)
                {
                    if (_zombis[i] == zombi && _zombis[i].ID == Game.Account.Data.Identity)
                    {
                        _battleData.BattleResult.LoserName = Game.Account.Data.Nickname;
                        _battleData.BattleResult.WinnersStatus = false;
                        break;
                    }
                    else
                    {
                        _battleData.BattleResult.WinnerName = Game.Account.Data.Nickname;
                        _battleData.BattleResult.WinnersStatus = true;
                    }
                }
            }

            _battleData.BattleIsFinished = true;
        }
    }

    private void OnShotHandler(Zombi zombi)
    {
        ZombiView v = _battleData.YouID == zombi.ID
            ? _battleData.YouZombi
            : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;

        if (v != null)
        {
            // Aiming first puts the view at the model's current AimData before it fires; the shoot
            // callback does nothing.
            v.Aim(zombi.AimData.Force, zombi.AimData.Angle);
            v.Shoot(() => { }, null);
        }
    }

    private void OnAimHandler(AimEventArg arg)
    {
        ZombiView v = _battleData.YouID == arg.Zombi.ID
            ? _battleData.YouZombi
            : _battleData.EnemyZombi.Where(z => z.EnemyID == arg.Zombi.ID).FirstOrDefault().Zombie;

        if (v != null)
            v.Aim(arg.AimData.Force, arg.AimData.Angle);
    }
}
