/*
 * Sets up an offline battle. Data layers and event handlers are stacked as in the network client,
 * but without the net sync layer and the presynch handler, and are handed with a step array to a
 * BSSingleController that takes no parser. The lifecycle runs locally from zombie creation through
 * a tutorial step to the result window. The public methods send shot, aim, damage and teleport
 * events into the controller.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Controller.Events;

public class ZBSingleController : IZBGameControllerArg
{
    private readonly BSSingleController _data;

    public readonly IGameData GameData;

    public ZBSingleController(List<ZombiView> zombies, ZBCamera camera)
    {
        GameData = new Players();
        GameData = new DevAccount(GameData);
        GameData = new BattleData(GameData);

        // The array is handed to BSSingleController before any steps exist; AddStep later writes
        // them into this same array object, so array order follows the order of the calls below.
        IGameStep[] gameSteps = new IGameStep[11];

        IGameEventHandler gameEventHandler = new CreateZombiHandler();

        gameEventHandler = new BeginigBattleHandler(gameEventHandler);
        gameEventHandler = new FinishBattleHandler(gameEventHandler);
        gameEventHandler = new ShotHandler(gameEventHandler);
        gameEventHandler = new AimEventHandler(gameEventHandler);
        gameEventHandler = new DamageHandler(gameEventHandler);
        gameEventHandler = new ChangedTimeHandler(gameEventHandler);
        gameEventHandler = new TeleportEventHandler(gameEventHandler);

        _data = new BSSingleController(GameData,
            gameEventHandler, gameSteps);

        // Starting at -1 lets AddStep's pre-increment put InitGameForClientStep at index 0.
        int index = -1;

        AddStep(ref index, ref gameSteps, new InitGameForClientStep(GameData));
        // CreateZombiesStep takes the place of the connect, server-wait and presynch steps that
        // the network client uses.
        AddStep(ref index, ref gameSteps, new CreateZombiesStep(GameData));
        AddStep(ref index, ref gameSteps, new InitZombiViewModelStep(GameData, zombies, camera));
        AddStep(ref index, ref gameSteps, new PreparationLifeBarStep(GameData));
        AddStep(ref index, ref gameSteps, new PrefightingStep(GameData));
        AddStep(ref index, ref gameSteps, new PreparationAimControllerStep(GameData));

        AddStep(ref index, ref gameSteps, new TutorialStep(GameData));

        AddStep(ref index, ref gameSteps, new WaitingForFinishOfBattleStep(GameData));
        AddStep(ref index, ref gameSteps, new ShowWindowOfBattleResultStep(GameData));
        // EndGameStep receives the controller, so it can only be added once _data exists.
        AddStep(ref index, ref gameSteps, new EndGameStep(GameData, _data));
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void Shoot(float force, float angle)
    {
        // YouID comes from the BattleData layer added in the constructor.
        _data.SendEvent(new ShotEvent(((BattleData)_data.GetData<BattleData>()).YouID, force, angle));
    }

    public void Aim(float force, float angle)
    {
        _data.SendEvent(new AimEvent(((BattleData)_data.GetData<BattleData>()).YouID, force, angle));
    }

    public void Update(float dl)
    {
        // dl is not passed on; the controller is always ticked with 0.
        if (_data != null)
            _data.Update(0);
    }

    public void Damage(string zombiID, int dmg)
    {
        _data.SendEvent(new DamageEvent(zombiID, dmg));
    }

    public void Teleport(string zombieId, string teleportId)
    {
        _data.SendEvent(new TeleportEvent(zombieId, teleportId));
    }

    public void Start()
    {
        _data.StartGame();
    }

    public void Stop()
    {
        _data.EndGame();
    }
}
