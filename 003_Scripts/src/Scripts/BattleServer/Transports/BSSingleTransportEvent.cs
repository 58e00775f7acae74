using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    /// <summary>
    /// Implements transport event for offline version game.
    /// </summary>
    public class BSSingleTransportEvent : BSTransportEvent
    {
        public BSSingleTransportEvent() : base()
        {
        }

	    public override sealed void SendEvent(IGameEvent gameEvent)
        {
		    Handle(gameEvent);
        }
    }
}
