/*
 * Runs the live phase of a single-player battle against configured bots and mirrors model events
 * onto ZombiViews the same way the versus step does. Kills decide the outcome: once the bot kills
 * reach the bot count, the player wins and is paid, and a death of the non-bot player before that
 * is a loss. Either outcome sets BattleIsFinished, which Update polls so it can unsubscribe all
 * handlers and finish.
 */
using System.Linq;
using com.VelteRel;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Matching.Data;

public class WaitingForFinishPveStep : GameStep
{
    private SendEvent _sendEvent;
    private BattleData       _battleData;
    private Zombi[]          _zombis;
    /// <summary>
    /// Counts the bot deaths this step has seen. It is never reset, so each step instance counts a
    /// single battle.
    /// </summary>
    private int enemyCount;

    public WaitingForFinishPveStep(IGameData gameData)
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
        ZombiView v = _battleData.YouID == zombi.ID
            ? _battleData.YouZombi
            : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;

        if (v != null) v.Damaged(dmg);
    }

    private void OnKilledHandler(Zombi zombi)
    {
        if (_zombis != null)
        {
           if(zombi.isBot)
            {
                enemyCount++;
            }

            // The win check runs before the loss check, so with an empty bots array any kill,
            // including the player's, counts as a win.
            if (enemyCount >= PveZombieConfig.I.bots.Length)
            {
                _battleData.SetBattleResult(new BattleResultData());

                int award = GameConfig.GetPveReward(PveZombieConfig.I.SilverAward, PveZombieConfig.I.playerZomb.Life(), PveZombieConfig.I.playerZomb.GetShootCount());

                // When LevelsDone is greater than currentIndex, the award is recomputed from
                // SilverAwardLoop instead of SilverAward, using the same life and shot count.
                if(LevelsManagerSingle.LevelsDone > LevelsManagerSingle.currentIndex)
                    award = GameConfig.GetPveLoopReward(PveZombieConfig.I.SilverAwardLoop, PveZombieConfig.I.playerZomb.Life(), PveZombieConfig.I.playerZomb.GetShootCount());


                // Stars are rated against the base SilverAward even when the loop award was used.
                int star = GameConfig. GetPveStars(award, PveZombieConfig.I.SilverAward);

                _battleData.BattleResult.AwardType = CurrencyType.silver;
                _battleData.BattleResult.Award     = award;
                _battleData.BattleResult.AimCount = PveZombieConfig.I.playerZomb.GetShootCount();
                _battleData.BattleResult.HpResult = PveZombieConfig.I.playerZomb.Life();
                // Reads the first active weapon. For a weaponId that parses above 1, the value is
                // battleCount minus one, floored at 0 (battleCount 4 gives 3, battleCount 0 gives
                // 0); otherwise it is -1. int.Parse throws if weaponId is not an integer.
                _battleData.BattleResult.WpnRound = int.Parse(Game.Account.Data.ActiveWeapons[0].weaponId) > 1 ? Game.Account.Data.ActiveWeapons[0].battleCount - 1 < 0 ? 0 : Game.Account.Data.ActiveWeapons[0].battleCount - 1 : -1;
                _battleData.BattleResult.WinnerName = Game.Account.Data.Nickname;
                _battleData.BattleResult.StarsCount = star;
                _battleData.BattleResult.WinnersStatus = true;

                // Gives the award to the account together with one battle for the selected weapon,
                // whose id becomes a string by appending string.Empty.
                Game.Account.SetPvEReward(award, new WeaponBag[1] { new WeaponBag() { battleCount = 1, weaponId = GameConfig.GetPlayerSelectWeapon() + string.Empty } });

                // Requests the account data again with a delay of 1; the flag set next then lets
                // Update end the step.
                Game.Instance.GetAccountDataWithDelay(1);
                _battleData.BattleIsFinished = true;
            }
            else if (!zombi.isBot)
            {
                _battleData.SetBattleResult(new BattleResultData());

                _battleData.BattleResult.LoserName = Game.Account.Data.Nickname;
                _battleData.BattleResult.StarsCount = 0;
                _battleData.BattleResult.WinnersStatus = false;

                _battleData.BattleIsFinished = true;
            }
        }
    }

    private void OnShotHandler(Zombi zombi)
    {
        ZombiView v = _battleData.YouID == zombi.ID
            ? _battleData.YouZombi
            : _battleData.EnemyZombi.Where(z => z.EnemyID == zombi.ID).FirstOrDefault().Zombie;

        if (v != null)
        {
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
