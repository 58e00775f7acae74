/*
 * Marks a player as ready to start the battle in the shared server data. It does so only while
 * fewer players are ready than are connected, and any other event type is ignored.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.ZombiBattle.Model;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers
{
    public class PlayerIsReadyToBattleHandler : GameEventHandlerWrapper
    {
        private const int NUMBER_OF_ZOMBIS = 2;

        public PlayerIsReadyToBattleHandler(IGameEventHandler handler) : base(handler)
        {
        }
        #region implemented abstract members of GameEventHandler

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var e = gameEvent as PlayerIsReadyEvent;
            var serverData = gameData.GetData<GameServerData>() as GameServerData;
            if (e != null && serverData != null)
            {
                // Caps readiness at the connected count: with 2 connected and 1 ready, the next
                // ready event is recorded; once 2 are ready, further ones are dropped.
                if (serverData.NumberOfReadyToStart < serverData.CountOfConnected)
                {
                    serverData.ReadyToStart(e.PlayerId);
                }
            }
        }

        #endregion
    }
}
