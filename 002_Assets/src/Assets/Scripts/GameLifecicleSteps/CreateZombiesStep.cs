/*
 * Turns each connected player recorded in GameServerData into a Zombi, adds it to the shared
 * Players data, then signals that the step has finished. Nickname, active items and weapon come
 * from the server's participant info when the player is found there. Starting health comes from
 * the server's health info. If either Players or GameServerData is missing, OnFinished is not
 * called.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class CreateZombiesStep : GameStep
    {
        public override string StepId
        {
            get { return "CreateZombiesStep"; }
        }

        public CreateZombiesStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players) GameData.GetData<Players>();
            GameServerData serverData = (GameServerData) GameData.GetData<GameServerData>();
            BSParticipantInfo info = (BSParticipantInfo)NetServerInitialization.I.ServerInfo.GetInfo<BSParticipantInfo>();
			BSHealthInfo healthInfo = (BSHealthInfo)NetServerInitialization.I.ServerInfo.GetInfo<BSHealthInfo>();
            if (players != null && serverData != null)
            {
                int i = 0;
                foreach (var pair in serverData.Players)
                {
                    DebugManager.Log("pair.Key = " + pair.Key + " pair.Value = " + pair.Value);
                    var participant = info.GetParticipant(pair.Key);
					// The loop index picks the direction, so the first enumerated player gets
					// ZBZombiDirection value 0 and the second gets 1; a player not found in the
					// participant info is named "none".
					var zombi =
						new Zombi(
							participant != null ? participant.Data.Nickname : "none",
							pair.Value, (ZBZombiDirection)i, healthInfo.HP);
                    zombi.ID = pair.Key;
                    if (participant != null) zombi.SetActiveItems(participant.Data.ActiveItems);
                    // int.Parse throws if the first weapon's ID is not numeric.
                    if (participant != null) zombi.WeaponId = int.Parse(participant.Data.weapon[0].weaponId);
                    players.AddPlayer(zombi);
                    ++i;
                }

                OnFinished();
            }
        }

        /// <summary>
        /// Nothing happens per frame; all the work is done in Start.
        /// </summary>
        public override void Update(float value = 0)
        {
        }
    }
}
