/*
 * Base transport between a game controller and its event source: subclasses implement SendEvent,
 * and incoming events, decoded or local, reach subscribers through Handle.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    /// <summary>
    /// Defines transport event.
    /// </summary>
    public abstract class BSTransportEvent
    {
	    /// <summary>
	    /// Null when the parameterless constructor is used, as in the offline transport.
	    /// </summary>
	    protected readonly Parser GameParser;
		private System.Action<IGameEvent> _onEventRecieved;

        public abstract void SendEvent(IGameEvent gameEvent);

	    protected BSTransportEvent()
	    {
			
	    }
			
		protected BSTransportEvent(Parser gameParser)
		{
		    GameParser = gameParser;
		}

		public event System.Action<IGameEvent> OnEventRecieved
		{
			add { _onEventRecieved += value; }
			remove { _onEventRecieved -= value; }
		}

		protected void Handle(IGameEvent gameEvent)
		{
			if (gameEvent != null && _onEventRecieved != null)
				_onEventRecieved(gameEvent);
		}

		protected void OnResponseRecievedHandler(byte[] bytes)
		{
		    // A decoded object that is not an IGameEvent becomes null and is dropped by Handle.
		    var gameEvent = GameParser.DecodingData(bytes) as IGameEvent;
			Handle(gameEvent);
		}

	    internal virtual void Subscribe()
		{
		}

		internal virtual void Unsubscribe()
		{
		}
	}
}
