/*
 * Builds a ZombiView for each player the factory can create and places each one on a start
 * teleport by side. It records in BattleData which view belongs to the local player and which to
 * each enemy. Start reads Players and BattleData, passes them to CreateFVs and then finishes at
 * once. If Players is missing, the step never finishes. Created views are also added to the
 * caller's list and to TeleportManager's zombie list.
 */
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

public class InitZombiViewModelStep : GameStep
{
    /// <summary>
    /// This list is owned by the caller, and this step only appends to it, so the caller sees every
    /// created view.
    /// </summary>
    private readonly List<ZombiView> _zombies;
    private readonly ZBCamera _camera;

    /// <summary>
    /// Create the zombie views for the game.
    /// </summary>
    /// <param name="gameData">Game data.</param>
    /// <param name="zombies">Zombies.</param>
    public InitZombiViewModelStep(IGameData gameData, List<ZombiView> zombies, ZBCamera camera)
        : base(gameData)
    {
            _zombies = zombies;
            _camera = camera;
        }

    private void CreateFVs(Zombi[] zombis, BattleData battleData)
    {
        // j counts right-side zombies in multiplayer and then serves as a 1-based enemy slot. For
        // example, an enemy on the left leaves j at 0, which is raised to 1 and gives slot 0. A
        // second right-side zombie in multiplayer makes j 2 and gives slot 1.
        int j = 0;
        if (zombis != null)
        {
            // The array has one slot fewer than the player count because one zombie is the local
            // player, so with 2 players it holds 1 enemy.
            battleData.EnemyZombi = new BattleEnemy[zombis.Length - 1];
            for (int i = 0; i < zombis.Length; i++)
            {
                ZombiView zombie = ZombiesFactory.I.CreateZombie(zombis[i].CharacterType, zombis[i].ActiveItems, zombis[i].HP, zombis[i].isBot);
                if (zombie)
                {
                    if (ZBGameController.Mode == GameMode.Multiplayer || ZBGameController.Mode == GameMode.PveStory)
                    {
                        zombis[i].SetZombieView(zombie);
                    }
                    zombie.Parameter = new ZombiViewArg(zombis[i]);                    

                    // Left-facing zombies use the left start teleport. In multiplayer, right-side
                    // zombies fill StartTeleportRight first and then StartTeleportRight2 if it
                    // exists.
                    if (zombis[i].Direction == ZBZombiDirection.Left)
                    {
                        TeleportManager.I.StartTeleportLeft.Init(zombie);
                    }
                    else if (ZBGameController.Mode == GameMode.Multiplayer)
                    {
                        if (!TeleportManager.I.StartTeleportRight.Zombi)
                        {
                            TeleportManager.I.StartTeleportRight.Init(zombie);
                        }
                        else if (TeleportManager.I.StartTeleportRight2 != null)
                            TeleportManager.I.StartTeleportRight2.Init(zombie);
                        j++;
                    }
                    else
                        TeleportManager.I.StartTeleportRight.Init(zombie);
                    // The local player is matched either by account identity or by the PlayerID
                    // stored in PlayerPrefs. The camera target and zoom are then set right away,
                    // with no completion callback.
                    if (zombis[i].ID == Game.Account.Data.Identity ||
                        zombis[i].ID == PlayerPrefs.GetString("PlayerID"))
                    {
                        battleData.YouID = zombis[i].ID;
                        battleData.YouZombi = zombie;
                        _camera.Target = battleData.YouZombi.transform;
                        _camera.ZoomIn(null);
                    }
                    else
                    {
                        if (j <= 0)
                            j = 1;
                        battleData.EnemyZombi[j - 1] = new BattleEnemy();
                        battleData.EnemyZombi[j - 1].EnemyID = zombis[i].ID;
                        battleData.EnemyZombi[j - 1].Zombie = zombie;
                        battleData.EnemyZombi[j - 1].Zombie.viewId = j-1;

                    }

                    _zombies.Add(zombie);
                    TeleportManager.I.Zombies.Add(zombie);
                }
            }
        }
    }

    public override void Start(SendEvent sendEvent)
    {
        Players players = (Players)GameData.GetData<Players>();
        BattleData battleData = (BattleData)GameData.GetData<BattleData>();
        if (players != null)
        {
            CreateFVs(players.ToArray<Zombi>(), battleData);
            OnFinished();
        }
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "InitZombiViewModelStep"; }
    }
}
