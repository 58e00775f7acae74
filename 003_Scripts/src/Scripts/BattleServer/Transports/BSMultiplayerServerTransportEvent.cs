/*
 * Server side of the network transport: mirrors the client version but sends through NetServer and
 * listens to NetServer responses.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Transports
{
    /// <summary>
    /// Defines transport event for multiplayer server.
    /// </summary>
    public class BSMultiplayerServerTransportEvent : BSTransportEvent
    {
        public BSMultiplayerServerTransportEvent(Parser gameParser) : base(gameParser)
        {
        }

	    public override sealed void SendEvent(IGameEvent gameEvent)
		{
			if (GameParser != null)
				NetServer.SendRequest(GameParser.EncodingData((IParserData)gameEvent));				
		}

		/// <summary>
		/// Called from BSGameController.StartGame and paired with Unsubscribe; a second call
		/// without it would attach the handler twice.
		/// </summary>
		internal override void Subscribe()
		{
			NetServer.ResponseRecieved += OnResponseRecievedHandler;
		}

		internal override void Unsubscribe()
		{
			NetServer.ResponseRecieved -= OnResponseRecievedHandler;        
		}
	}
}
