using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Matching.Data;

// The client's view of the battle: its own zombie, the enemies, the state and the result.
public class BattleData : GameDataWrapper
{
    public string YouID;
    public ZombiView YouZombi;
    public BattleEnemy[] EnemyZombi;
    public bool BattleIsStarted;
    public bool BattleIsFinished;

    public BattleData(IGameData gameData) : base(gameData)
    {
    }

    public BattleResultData BattleResult { get; private set; }

    public string BattleID
    {
        get { return BCManager.BattleId; }
    }

    public void SetBattleResult(BattleResultData battleResult)
    {
        BattleResult = battleResult;
    }
}
