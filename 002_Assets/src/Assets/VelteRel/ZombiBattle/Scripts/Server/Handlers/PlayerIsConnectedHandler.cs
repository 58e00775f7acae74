/*
 * Records a newly connected player in the shared server data. Connected receives the player ID and
 * a character type, and this is the count that WaittingForClientsIsConnectedStep polls.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.ZombiBattle;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;


namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers
{
    /// <summary>
    /// A core handler with no child, so nothing runs after it.
    /// </summary>
    public class PlayerIsConnectedHandler : GameEventHandlerCore
    {
        public PlayerIsConnectedHandler()
        {
            
        }
        #region implemented abstract members of GameEventHandler

        public override void Handle(IGameEvent gameEvent, IGameData gameData)
        {
            var e = gameEvent as PlayerIsConnectedEvent;
            var serverData = gameData.GetData<GameServerData>() as GameServerData;
            if (e != null && serverData != null)
            {
                // The event's int attribute "CharacterType" is cast to the CharacterType enum.
                serverData.Connected(e.PlayerId, (CharacterType)e.GetAttribute<int>("CharacterType"));
            }
        }

        #endregion
    }
}
