/*
 * Applies an aim event received from a client to the matching zombie on the server. The base
 * wrapper holds a child handler, and OwnHandle does this handler's own part of the work.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers
{
    public class AimEventHandler : GameEventHandlerWrapper
    {
        public AimEventHandler(IGameEventHandler childHandler) : base(childHandler)
        {
        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            // Events of any other type cast to null and are ignored, as are events whose player
            // cannot be found.
            var e = gameEvent as AimEvent;
            var players = gameData.GetData<Players>() as Players;

            if(e != null && players != null)
            {
                DebugManager.Log("AimEventHandler");
                var zombi = players.GetPlayer(e.PlayerId) as Zombi;

                if (zombi != null)
                {
                    // Angle comes before force in the call to Aim.
                    zombi.Aim(e.Angel, e.Force);
                }
            }
        }
    }
}
