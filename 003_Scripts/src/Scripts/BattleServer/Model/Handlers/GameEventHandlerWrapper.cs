/*
 * Chains event handlers. Each wrapper first runs its own handling of an event against the shared
 * game data, then passes the same event to its child handler. A handler of a given type can also
 * be looked up along that chain.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using NLog;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    /// <summary>
    /// Decorator to add ability to Handle events like by GameEventHandlerCore
    /// </summary>
    public abstract class GameEventHandlerWrapper : IGameEventHandler
    {
	    private readonly IGameEventHandler _childHandler;

	    /// <summary>
	    /// Subclasses put their own handling here; it runs before the child handler sees the event.
	    /// </summary>
	    protected abstract void OwnHandle(IGameEvent gameEvent, IGameData gameData);

	    private Logger log = LogManager.GetLogger("GameEventHandlerWrapper");

		public GameEventHandlerWrapper(IGameEventHandler childHandler)
	    {
		    _childHandler = childHandler;
	    }

	    public void Handle(IGameEvent gameEvent, IGameData gameData)
	    {
		    log.Debug("Handle" + gameEvent);

		    OwnHandle(gameEvent, gameData);

		    if (_childHandler != null)
			    _childHandler.Handle(gameEvent, gameData);
	    }

	    /// <summary>
	    /// Walks the chain from this wrapper down through its children and returns the first
	    /// handler that is a T, or null if no handler in the chain matches.
	    /// </summary>
	    public IGameEventHandler GetHandler<T>() where T : IGameEventHandler
	    {
		    if (this is T)
			    return this;
		    return _childHandler != null ? _childHandler.GetHandler<T>() : null;
	    }
    }
}
