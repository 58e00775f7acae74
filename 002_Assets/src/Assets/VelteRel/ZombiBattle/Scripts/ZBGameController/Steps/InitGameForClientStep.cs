/*
 * Game step that gets a client ready for battle. On a reconnect it rebuilds the player list from
 * stored session JSON, asks the server for player data and finishes at once. Otherwise the step
 * ends when Start runs. Data, reached through the static Instance accessor, takes a JSON object
 * keyed by zombie ID. It brings each local zombie's damage count, its life view and any teleport
 * in line with the server's values.
 */
using System;
using System.Collections.Generic;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Net;
using JsonFx.Json;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

public class InitGameForClientStep : GameStep
{
    /// <summary>
    /// Holds the most recently constructed step so Data can be reached without a reference;
    /// Instance returns null until a step has been built.
    /// </summary>
    private static InitGameForClientStep _instance;
    public InitGameForClientStep(IGameData gameData) : base(gameData)
    {
        _instance = this;
        int idLayer = LayerMask.NameToLayer("BulletLayer");
        // Passing false re-enables bullet-versus-bullet collisions on BulletLayer, undoing any
        // earlier ignore for that layer pair.
        Physics2D.IgnoreLayerCollision(idLayer, idLayer, false);

        if (SessionData.GetInstance.IsReconnect())
        {
            // The stored player data is a JSON array whose items are objects with Name, ID,
            // CharacterType and Direction fields.
            Array playerList = (Array) JsonReader.Deserialize(SessionData.GetInstance.GetPlayerData());
            Players players = (Players) GameData.GetData<Players>();
            for (int i = 0; i < playerList.Length; i++)
            {
                Dictionary<string, object> playerData = (Dictionary<string, object>) playerList.GetValue(i);
                CharacterType characterType;
                // An unknown character name is logged and falls back to ZombieBoyTall so the
                // rebuild goes on; Direction below has no such fallback, and Enum.Parse throws on
                // a bad value.
                if (!EnumHelper.EnumTryParse(playerData["CharacterType"].ToString(), out characterType))
                {
                    Debug.LogError("Can not parse CharacterType: " + playerData["CharacterType"]);
                    characterType = CharacterType.ZombieBoyTall;
                }
                ZBZombiDirection direction = (ZBZombiDirection)Enum.Parse(typeof(ZBZombiDirection), playerData["Direction"].ToString());
                Zombi zombi = new Zombi(playerData["Name"].ToString(), characterType, direction, 100);
                zombi.ID = playerData["ID"].ToString();
                players.AddPlayer(zombi);
            }
            if (UnityNetClientModule.Instance)
            {
                UnityNetClientModule.Instance.networkView.RPC("NeedPlayerData", RPCMode.Server);
            }
            // In the reconnect path the step finishes inside the constructor, before Start is
            // called.
            OnFinished();
        }
    }


    public static InitGameForClientStep Instance()
    {
        return _instance;
    }

    public void Data(string value)
    {
        var zombies = ((Players)GameData.GetData<Players>()).ToArray<Zombi>();
        var playerData = (Dictionary<string, object>)JsonReader.Deserialize(value);

        var battleData = (BattleData)GameData.GetData<BattleData>();

        for (int i = 0; i < zombies.Length; i++)
        {
            var zombie = zombies[i];
            // Each local zombie's ID must appear as a key in the server object, or the indexer
            // throws.
            var serverZombie = (Dictionary<string, object>)playerData[zombie.ID];
            var serverCountDamage = (int)serverZombie["CountDamage"];
            if (zombie.CountDamage != serverCountDamage)
            {
                // Damage is replayed one point per call, so Damaged runs once for each missing
                // hit; for example, local 2 and server 5 give three Damaged(1) calls, while a
                // local count above the server's is left unchanged.
                for (int j = zombie.CountDamage; j < serverCountDamage; j++)
                {
                    zombies[i].Damaged(1);
                }
            }
            // The player's own view comes from YouZombi; any other zombie's view is found in
            // EnemyZombi by matching EnemyID.
            var zombieView = battleData.YouID == zombie.ID ? battleData.YouZombi : Array.Find(battleData.EnemyZombi, e => e.EnemyID == zombie.ID).Zombie;
            if (zombieView != null && zombieView.CountDamage != serverCountDamage)
            {
                // The life bar gets the server count, then the view's count is set to it so the
                // next sync sees no difference.
                ZBLifeView.I.UpdateLife(zombieView, serverCountDamage);
                zombieView.CountDamage = serverCountDamage;
            }
            // A TeleportID entry, when present, moves this zombie to that teleport.
            if (serverZombie.ContainsKey("TeleportID"))
                TeleportManager.I.Teleport(zombies[i].ID, serverZombie["TeleportID"].ToString());
        }
    }

    public override void Start(SendEvent sendEvent)
    {
        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "InitGameForClientStep"; }
    }

}
