/*
 * Ends the battle by telling the battle-server game controller to end the game, disconnecting the
 * network client and finishing the matching session. Start never calls OnFinished and Update is
 * empty, so this step does not hand over to another.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class EndGameStep : GameStep
{
    private readonly com.VelteRel.BattleServer.Model.BSGameController _gameController;

    public EndGameStep(IGameData gameData, com.VelteRel.BattleServer.Model.BSGameController gameController) : base(gameData)
    {
        _gameController = gameController;
    }

    public override void Start(SendEvent sendEvent)
    {
        _gameController.EndGame();

        com.VelteRel.Net.NetClient.Disconnect();
        Game.Matching.Finish();
    }

    public override void Update (float value = 0)
    {
    }

    public override string StepId
    {
        get { return "EndGameStep";}
    }
}
