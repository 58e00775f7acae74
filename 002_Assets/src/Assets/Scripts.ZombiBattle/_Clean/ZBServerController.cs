/*
 * Runs the server side of a battle. The constructor stacks the server data layers and event
 * handlers and passes them, with a fixed thirteen-step lifecycle and a ZBGameParser, to a
 * BSServerController. Damage and Teleport act directly on Zombi objects held in the Players layer
 * instead of sending events. Update forwards the frame delta to the controller.
 */
using System.Collections.Generic;
using Assets.VelteRel.ZombiBattle.Scripts.Server;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Controller;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;

using EndShotHandler = Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.EndShotHandler;
using PlayerIsConnectedHandler = Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.PlayerIsConnectedHandler;
using PlayerIsReadyToBattleHandler = Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.PlayerIsReadyToBattleHandler;
using ShotEventHandler = Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.ShotEventHandler;

public class ZBServerController : IZBGameControllerArg
{
    private readonly BSServerController _data;

    public readonly IGameData gameData;

    public ZBServerController(List<ZombiView> zombies)
    {
        // gameData ends up as BattleStateData wrapping BattleResultData, GameServerData and
        // Players; Damage and Teleport later read the Players layer through it.
        gameData = new Players();
        gameData = new GameServerData(gameData);
        gameData = new BattleResultData(gameData);
        gameData = new BattleStateData(gameData);

        // Unlike the client controllers, this array is filled by an initializer, so all thirteen
        // steps exist before BSServerController receives it. Full namespaces and the aliases above
        // pick the server types where a same-named type could also resolve from the other imported
        // namespaces. NetServerInitialization.I.SendIDs is read while this constructor runs, so
        // that instance must already exist.
        IGameStep[] gameSteps = new IGameStep[]
        {
            //проиницилизировать клиенты для игры
            new InitGameServerStep(gameData),
            //Дождаться пока будут поключены клиенты
            new WaittingForClientsIsConnectedStep(gameData),
            //создать зомби для игрока и компьютера
            new Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps.CreateZombiesStep(gameData),
            //init модели для вью
            new Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps.InitZombiViewModelStep(gameData, zombies),
            //отослать данные о созданных зомби
            new ReportToClientsThatZombisIsCreatedStep(gameData),

            new PresynchStep(gameData){OnStartSendIDs = NetServerInitialization.I.SendIDs},
            //отослать клиентам что всё готово к синхронизации
            new ReportToClientAboutFinishedPresynchStep(gameData),

            //ожидаем подтверждение готовности к игре
            new WaitingForClientsReadyToPlayStep(gameData),
            //отослать клиентам начала игры
            new ReportToClientsAboutStartBattleStep(gameData),
            //ожидать результат боя
            new Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps.WaitingForFinishOfBattleStep(gameData),
            //send battle result to WEB
            new ReportToWebBattleResultStep(gameData),
            //отослать результат клиентам
            new ReportToClientThatBattleIsFinishedStep(gameData),
            //finish game
            new Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps.EndGameStep(gameData)
        };

        // The handler chain wraps inward the same way, with TeleportEventHandler outermost; every
        // handler used here comes from the server Handlers namespace.
        IGameEventHandler gameEventHandler = new PlayerIsConnectedHandler();

        gameEventHandler = new PlayerIsReadyToBattleHandler(gameEventHandler);
        gameEventHandler = new Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.AimEventHandler(gameEventHandler);
        gameEventHandler = new ShotEventHandler(gameEventHandler);
        gameEventHandler = new Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.DamageHandler(gameEventHandler);
        gameEventHandler = new EndShotHandler(gameEventHandler);
        gameEventHandler = new Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers.TeleportEventHandler(gameEventHandler);

        _data = new BSServerController(gameData,
            gameEventHandler, gameSteps, new ZBGameParser(new Assets.VelteRel.ZombiBattle.Scripts.Server.Net.NetSerializer()));
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void Shoot(float force, float angle)
    {

    }

    public void Aim(float force, float angle)
    {

    }

    public void Update(float dl)
    {
        // Unlike the client and single-player controllers, this one passes the real frame delta
        // through.
        if (_data != null)
            _data.Update(dl);
    }

    /// <summary>
    /// The player is looked up by ID in the Players layer; because of the as-cast and ?., an
    /// unknown ID or a non-Zombi player does nothing.
    /// </summary>
    public void Damage(string zombiID, int dmg)
    {
        (((Players)gameData.GetData<Players>()).GetPlayer(zombiID) as Zombi)?.Damaged(dmg);
    }

    /// <summary>
    /// Only the Zombi update is skipped when the player is missing; the teleport is still saved to
    /// GameServerData and passed to TeleportManager for that ID.
    /// </summary>
    public void Teleport(string zombieId, string teleportId)
    {
        (((Players)gameData.GetData<Players>()).GetPlayer(zombieId) as Zombi)?.TeleportTo(teleportId);
        GameServerData.Instance().SaveTeleportData(zombieId, teleportId);
        TeleportManager.I.Teleport(zombieId, teleportId);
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
