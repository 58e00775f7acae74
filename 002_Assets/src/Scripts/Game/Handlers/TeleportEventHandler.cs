/*
 * Forwards teleport events to the scene's TeleportManager, passing the event's player id and
 * teleport id.
 */
using System;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class TeleportEventHandler : GameEventHandlerWrapper
    {
        readonly TeleportManager _teleportManager;

        public TeleportEventHandler(IGameEventHandler childHandler) : base(childHandler)
        {
            // The manager is looked up once here and reused for every event. Building the handler
            // throws when no TeleportManager exists in the loaded scene.
            _teleportManager = UnityEngine.Object.FindObjectOfType<TeleportManager>();
            if (!_teleportManager)
            {
                throw new ArgumentNullException("_teleportManager");
            }
        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as TeleportEvent;
            if (eventCasted != null)
            {
                _teleportManager.Teleport(eventCasted.PlayerId, eventCasted.TeleportId);
            }
        }

    }
}
