/*
 * Waits until the server has created both players. Start grabs the shared Players object, and
 * Update finishes once it reports exactly NUMBER_OF_ZOMBIS (2) players. On a reconnect, the step
 * finishes at once and never reads Players, so Update stays idle.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class WaitingForServerCreatePlayersStep : GameStep
{
    private const int NUMBER_OF_ZOMBIS = 2;
    private Players _players;

    public WaitingForServerCreatePlayersStep(IGameData gameData) : base(gameData)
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
            _players = (Players)GameData.GetData<Players>();
        }
    }

    public override void Update(float value = 0)
    {
        if (_players != null && _players.NumberOfPlayers == NUMBER_OF_ZOMBIS)
        {
            OnFinished();
        }
    }

    public override string StepId
    {
        get { return "WaitingForServerCreatePlayersStep"; }
    }
}
