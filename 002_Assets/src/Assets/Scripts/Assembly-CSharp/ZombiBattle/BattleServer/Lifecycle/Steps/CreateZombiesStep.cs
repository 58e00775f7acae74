/*
 * Fills the shared Players data for a one-on-one battle and finishes at once: the local player's
 * zombie faces left, a Scarecrow opponent faces right, and both are created with 100.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;

public class CreateZombiesStep : GameStep
{
    public CreateZombiesStep(IGameData gameData)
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

        // The account identity becomes the ID, and the finish step compares against it to
        // recognise the local player's death.
        userZombi.ID = Game.Account.Data.Identity;
        userZombi.WeaponId = GameConfig.GetPlayerSelectWeapon();
        players.AddPlayer(userZombi);

        var opponentZombi = new Zombi(
            LocalizationManager.Text("bot_Scarecrow"),
            CharacterType.Scarecrow,
            ZBZombiDirection.Right,
            100);

        // A fresh GUID keeps the opponent's ID distinct from the player's.
        opponentZombi.ID = Guid.NewGuid().ToString();

        players.AddPlayer(opponentZombi);

        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }
}
