/*
 * Sets up a networked client battle. The constructor stacks the game data layers and event
 * handlers and hands them, with a step array and a ZBGameParser, to a BSClientController. It then
 * writes seventeen client lifecycle steps into that array. The public methods turn shots, aim,
 * damage and teleports into events sent through the controller, and Start, Update and Stop drive
 * its lifetime.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Controller;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Net.Parse;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;

public class ZBMultiplayerController : IZBGameControllerArg
{
    private readonly BSClientController _data;

    public readonly IGameData GameData;

    public ZBMultiplayerController(List<ZombiView> zombies, ZBCamera camera)
    {
        // Each data layer is built around the previous one, so GameData ends up as
        // NetSynchStateData wrapping BattleData, DevAccount and Players.
        GameData = new Players();
        GameData = new DevAccount(GameData);
        GameData = new BattleData(GameData);
        GameData = new NetSynchStateData(GameData);

        IGameStep[] gameSteps = new IGameStep[17];


        
        // Handlers are chained the same way; NetPresynchProcessIsFinishedEventHandler is
        // constructed last and so is the outermost.
        IGameEventHandler gameEventHandler = new CreateZombiHandler();

        gameEventHandler = new BeginigBattleHandler(gameEventHandler);
        gameEventHandler = new FinishBattleHandler(gameEventHandler);
        gameEventHandler = new ShotHandler(gameEventHandler);
        gameEventHandler = new AimEventHandler(gameEventHandler);
        gameEventHandler = new DamageHandler(gameEventHandler);
        gameEventHandler = new ChangedTimeHandler(gameEventHandler);
        gameEventHandler = new TeleportEventHandler(gameEventHandler);
        gameEventHandler = new NetPresynchProcessIsFinishedEventHandler(gameEventHandler);


        _data = new BSClientController(GameData, gameEventHandler, gameSteps, new ZBGameParser(new NetSerializer()));

        // The array is filled after it has been passed to BSClientController, and AddStep writes
        // into that same array object without replacing it. Starting at -1 puts the first step at
        // index 0, and the array order follows the order of these calls; the 17 calls fill the 17
        // slots.
        int index = -1;
        AddStep(ref index, ref gameSteps, new InitGameForClientStep(GameData));
        AddStep(ref index, ref gameSteps, new ConnectToServerStep(GameData));
        AddStep(ref index, ref gameSteps, new ReportToServerThatIsConnectedStep(GameData));
        AddStep(ref index, ref gameSteps, new WaitingForServerCreatePlayersStep(GameData));
        AddStep(ref index, ref gameSteps, new WaitingForServerWhileFinishedSetPresynchStep(GameData));
        AddStep(ref index, ref gameSteps, new InitZombiViewModelStep(GameData, zombies, camera));
        AddStep(ref index, ref gameSteps, new PreparationLifeBarStep(GameData));

        AddStep(ref index, ref gameSteps, new CamerZoomOutStep(GameData, camera));

        AddStep(ref index, ref gameSteps, new ReportToServerThanIsReadyToFightStep(GameData));

        AddStep(ref index, ref gameSteps, new WaitingForServerStartBattle(GameData));

        AddStep(ref index, ref gameSteps, new PrefightingStep(GameData));
        AddStep(ref index, ref gameSteps, new PreparationAimControllerStep(GameData));
        AddStep(ref index, ref gameSteps, new PreparationTimeOutStep(GameData));

        AddStep(ref index, ref gameSteps, new WaitingForServerReportAboutFinishBattleStep(GameData, camera));

        AddStep(ref index, ref gameSteps, new RequestAndWaitingForWebBattleResultStep(GameData));

        AddStep(ref index, ref gameSteps, new ShowWindowOfBattleResultStep(GameData));

        // EndGameStep is given the controller itself, so the steps can only be created after _data
        // exists.
        AddStep(ref index, ref gameSteps, new EndGameStep(GameData, _data));
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void Shoot(float force, float angle)
    {
        // YouID comes from the BattleData layer added in the constructor, and the shot event
        // carries it along with force and angle.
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
