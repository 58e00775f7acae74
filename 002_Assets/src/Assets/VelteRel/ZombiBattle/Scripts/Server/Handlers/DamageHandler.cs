/*
 * Applies a damage event to the zombie whose ID it names. The damage then reaches the Damaged
 * method, and other event types are ignored.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers
{
    public class DamageHandler : GameEventHandlerWrapper
    {
        public DamageHandler(IGameEventHandler childHandler) : base(childHandler)
        {
        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var e = gameEvent as DamageEvent;
            if (e != null)
            {
                // A player that is not a Zombi casts to null and is skipped.
                var zombi = (gameData.GetData<Players>() as Players).GetPlayer(e.PlayerId) as Zombi;
                if (zombi != null)
                {
                    zombi.Damaged(e.Value);
                }
            }
        }
    }
}
