/*
 * Builds a scene view for each zombie in the game's Players data and places it at a start
 * teleport. Start reads Players and passes its zombies to CreateFVs. CreateFVs creates each view
 * through ZombiesFactory, attaches the zombie model as the view's parameter and adds the view to
 * both the constructor's list and TeleportManager's zombie list.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class InitZombiViewModelStep : GameStep
    {
        public override string StepId
        {
            get { return "InitZombiViewModelStep"; }
        }

        /// <summary>
        /// This list is supplied by the caller. Views are only appended to it here, never removed.
        /// </summary>
        private readonly List<ZombiView> _zombies;

        public InitZombiViewModelStep(IGameData gameData, List<ZombiView> zombies) : base(gameData)
        {
            _zombies = zombies;
        }

        private void CreateFVs(Zombi[] zombis)
        {
            if (zombis != null)
            {
				for (int i = 0; i < zombis.Length; i++)
				{
					ZombiView fv = ZombiesFactory.I.CreateZombie(zombis[i].CharacterType, zombis[i].ActiveItems, zombis[i].HP, false);
					// If the factory returns no view, that zombie is skipped and added to neither
					// list.
					if (fv)
					{
						fv.Parameter = new ZombiViewArg(zombis[i]);
						// Zombies facing Left start at the left teleport; every other direction
						// uses the right one.
						if (zombis[i].Direction == ZBZombiDirection.Left)
						{
							TeleportManager.I.StartTeleportLeft.Init(fv);
						}
						else
						{
							TeleportManager.I.StartTeleportRight.Init(fv);
						}
						_zombies.Add(fv);
						TeleportManager.I.Zombies.Add(fv);
					}
				}
			}
        }

        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players) GameData.GetData<Players>();
            // Without Players data no views are made and OnFinished is not called.
            if (players != null)
            {
                CreateFVs(players.ToArray<Zombi>());
                OnFinished();
            }
        }

        public override void Update(float value = 0)
        {
        }
    }
}
