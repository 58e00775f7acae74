/*
 * Waits for the server to start the battle. Start takes the shared BattleData, and Update finishes
 * once BattleIsStarted is true. On a reconnect, the step finishes in Start and never reads
 * BattleData, so Update does nothing.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class WaitingForServerStartBattle : GameStep
{
    private BattleData _battleData;

    public WaitingForServerStartBattle(IGameData gameData) : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        if (SessionData.GetInstance.IsReconnect())
        {
            OnFinished();
        }
        else
        {
            _battleData = (BattleData)GameData.GetData<BattleData>();
        }
    }

    public override void Update(float value = 0)
    {
        if (_battleData != null && _battleData.BattleIsStarted)
        {
            OnFinished();
        }
    }

    public override string StepId
    {
        get { return "WaitingForServerStartBattle"; }
    }
}
