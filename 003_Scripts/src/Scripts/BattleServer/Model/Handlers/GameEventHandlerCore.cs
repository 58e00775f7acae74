/*
 * Abstract base for event handlers; subclasses implement Handle.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    /// <summary>
    /// Core handler. Handles events.
    /// </summary>
    public abstract class GameEventHandlerCore : IGameEventHandler
    {
        public abstract void Handle(IGameEvent gameEvent, IGameData gameData);

        protected GameEventHandlerCore()
        {
        }

        public IGameEventHandler GetHandler<T>() where T : IGameEventHandler
		{
			// Returns this instance when it is a T and null otherwise, so callers must check the
			// result for null.
			return this is T ? this : null;
		}
    }
}
