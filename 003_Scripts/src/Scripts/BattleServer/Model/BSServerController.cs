/*
 * Server-side battle controller: passes the base class a BSMultiplayerServerTransportEvent built
 * from the given parser, so sent events are encoded and pushed through NetServer, and data
 * received there is decoded and handled.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model
{
	public class BSServerController : BSGameController, IBSServerController
    {
		public BSServerController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps, Parser gameParser) 
			: base (gameData, handler, gameSteps, new BSMultiplayerServerTransportEvent(gameParser))
        {
        }

	    public void PlayerDisconnected(string playerId)
	    {
		    
	    }
    }
}
