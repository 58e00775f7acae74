/*
 * Client side of the network transport: encodes outgoing events with the parser and sends them
 * through NetClient, and decodes NetClient responses into events for subscribers.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    /// <summary>
    /// Defines transport event for multiplayer client.
    /// </summary>
    public class BSMultiplayerClientTransportEvent : BSTransportEvent
    {
        public BSMultiplayerClientTransportEvent(Parser gameParser) : base(gameParser)
        {
        }

	    public override sealed void SendEvent(IGameEvent gameEvent)
		{
			if (GameParser != null)
				NetClient.SendRequest(GameParser.EncodingData((IParserData)gameEvent));
		}

		internal override void Subscribe()
		{
			NetClient.ResponseRecieved += OnResponseRecievedHandler;
		}

		internal override void Unsubscribe()
		{
			NetClient.ResponseRecieved -= OnResponseRecievedHandler;
		}
	}
}
