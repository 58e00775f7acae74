using com.VelteRel.BattleServer.Model.Data;

// The account playing on this device: the id it connects to the battle server with.
public class DevAccount : GameDataWrapper
{
    public DevAccount(IGameData gameData) : base(gameData)
    {
    }

    public string ID
    {
        get { return Game.Account.Data.Identity; }
    }
}
