/*
 * Applies damage events. For a DamageEvent it takes the Players data and looks up the player by
 * the event's id. Only if that player is a Zombi does it pass the event's value to Damaged; any
 * other event type is ignored.
 */
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.ZombiBattle.Model;


namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class DamageHandler : GameEventHandlerWrapper
    {
        public DamageHandler(IGameEventHandler childHandler) : base(childHandler)
        {
        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as DamageEvent;
            if (eventCasted != null)
            {
                var zombi = ((Players)gameData.GetData<Players>()).GetPlayer(eventCasted.PlayerId) as Zombi;
                if (zombi != null)
                {
                    zombi.Damaged(eventCasted.Value);
                }
            }
        }
    }
}
