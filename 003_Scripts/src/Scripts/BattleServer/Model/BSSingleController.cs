/*
 * Offline battle controller: its BSSingleTransportEvent needs no parser and hands every sent event
 * straight back to the controller's own handler, so the game runs without any network.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;

namespace com.VelteRel.BattleServer.Model
{
    /// <summary>
    /// Implements offline version of the game.
    /// </summary>
    public class BSSingleController : BSGameController
    {
        public BSSingleController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps) : 
		    base(gameData, handler, gameSteps, new BSSingleTransportEvent())
	    {
        }
    }
}
