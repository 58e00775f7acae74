/*
 * Applies aim events to the battle model. When the event is an AimEvent and Players data is
 * available, it looks up the player by the event's id. Only if that player is a Zombi does it pass
 * the event's angle and force to Aim; other events are ignored.
 */
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.ZombiBattle.Model;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class AimEventHandler : GameEventHandlerWrapper
    {
        public AimEventHandler(IGameEventHandler childHandler) : base(childHandler)
        {
        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as AimEvent;
            var dataCasted = gameData.GetData<Players>() as Players;
            if (eventCasted != null && dataCasted != null)
            {
                com.VelteRel.Debug.DebugManager.Log("AimEventHandler");
                var zombi = dataCasted.GetPlayer(eventCasted.PlayerId) as Zombi;
                if (zombi != null)
                {
                    zombi.Aim(eventCasted.Angel, eventCasted.Force);
                }
            }
        }
    }
}
