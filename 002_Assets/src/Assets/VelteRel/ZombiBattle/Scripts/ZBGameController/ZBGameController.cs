using System.Collections.Generic;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Net;
using UnityEngine;

// A map scene's battle: creates the controller for the mode (the server's on the battle server; a client's gets a
// fresh network core), starts it and drives it each frame with the time step its timers count down with; the map's
// views report to it.
public class ZBGameController : HasParameter
{
    public static GameMode Mode;

    private readonly List<ZombiView> _zombies = new List<ZombiView>();

    public static ZBGameController I { get; private set; }

    public new IZBGameControllerArg Parameter
    {
        get { return (IZBGameControllerArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    // The player of this device.
    public string ID
    {
        get { return Game.Account.Data.Identity; }
    }

    protected override void Awake()
    {
        base.Awake();
        I = this;
    }

    private void Start()
    {
        if (NetServerInitialization.IsServer)
        {
            Parameter = new ZBServerController(_zombies);
        }
        else
        {
            NetClient.SetCore(new TcpNetClient());
            var camera = FindObjectOfType<ZBCamera>();
            if (Mode == GameMode.Multiplayer)
            {
                Parameter = new ZBMultiplayerController(_zombies, camera);
            }
            else if (Mode == GameMode.PveStory)
            {
                Parameter = new ZBPveController(_zombies, camera);
            }
            else
            {
                Parameter = new ZBSingleController(_zombies, camera);
            }
        }
        Parameter.Start();
    }

    // The network is pumped here, where the battle that listens to it runs: nothing is read before it listens.
    private void Update()
    {
        if (NetServerInitialization.IsServer)
        {
            NetServer.Sync();
        }
        else
        {
            NetClient.Sync();
        }
        Parameter.Update(-Time.deltaTime);
    }

    public void Shoot(float force, float angle)
    {
        Parameter.Shoot(force, angle);
    }

    // The server throws what a player threw: the zombie's view throws the bullet, the model tells the players.
    public void ShootByServer(float force, float angle, Zombi zombi)
    {
        var view = _zombies.Find(z => z.Parameter.ID == zombi.ID);
        view.Aim(force, angle);
        view.Shoot(null);
        zombi.Shoot(force, angle);
    }

    public void Damage(string zombiId, int dmg)
    {
        Parameter.Damage(zombiId, dmg);
    }

    // A hit zombie moves to another teleport of its side.
    public void Teleport(string zombiId)
    {
        var view = _zombies.Find(z => z.Parameter.ID == zombiId);
        var teleport = TeleportManager.I.GetRandomTeleportForByTag(view.Parameter.Direction == ZBZombiDirection.Left
            ? TeleportManager.TAG_LEFT_TELEPORT : TeleportManager.TAG_RIGHT_TELEPORT);
        if (teleport != null)
        {
            Parameter.Teleport(zombiId, teleport.Id);
        }
    }

    public void CloseMap()
    {
        Parameter.Stop();
        SessionData.GetInstance.DeleteSessionData();
        Application.LoadLevel("Main");
    }
}
