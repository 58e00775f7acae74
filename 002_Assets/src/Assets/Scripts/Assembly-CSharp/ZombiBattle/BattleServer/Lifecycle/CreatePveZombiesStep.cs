/*
 * Fills the shared Players data for a single-player battle with the local player's zombie facing
 * left, then one bot per PveZombieConfig.I.bots entry facing right, and finishes within Start. It
 * also stores the player and the bots on PveZombieConfig.I, whose Update starts making the bots
 * shoot once zombies is assigned. The isBot flag lets the PvE finish step count bot deaths.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;

public class CreatePveZombiesStep : GameStep
{
    public CreatePveZombiesStep(IGameData gameData)
        : base(gameData)
    {
    }

    public override string StepId
    {
        get { return "CreateZombiesStep"; }
    }

    public override void Start(com.VelteRel.BattleServer.Model.SendEvent sendEvent)
    {
        var players = (Players) GameData.GetData<Players>();

        var userZombi = new Zombi(
            Game.Account.Data.Nickname,
            ZombiesFactory.SelectedType,
            ZBZombiDirection.Left,
            100);

        userZombi.ID = Game.Account.Data.Identity;
        userZombi.WeaponId = GameConfig.GetPlayerSelectWeapon();
        players.AddPlayer(userZombi);

        PveZombieConfig.I.playerZomb = userZombi;
        PveZombieConfig.I.zombies = new Zombi[PveZombieConfig.I.bots.Length];
        for (int i = 0; i < PveZombieConfig.I.bots.Length; i++)
        {
            var botZombi = new Zombi(LocalizationManager.Text(PveZombieConfig.I.bots[i].name),
                                 PveZombieConfig.I.bots[i].type,
                                 ZBZombiDirection.Right,
                                 PveZombieConfig.I.bots[i].hp);


            botZombi.ID = System.Guid.NewGuid().ToString();
            botZombi.WeaponId = PveZombieConfig.I.bots[i].weaponId;
            botZombi.isBot = true;
            PveZombieConfig.I.zombies[i] = botZombi;
            players.AddPlayer(botZombi);
        }

        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }
}
