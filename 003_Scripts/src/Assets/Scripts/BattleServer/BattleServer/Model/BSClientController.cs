using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Input;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model
{
    /// <summary>
    /// Контроллер клиента
    /// </summary>
    public class BSClientController : BSGameController
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSClientController(IGameData gameData,
            IGameEventHandler handler,
            IGameStep[] gameSteps,
            Parser parser) : base(gameData, handler, gameSteps, new BSMultiplayerClientTransportEvent(parser))
        {
        }
    }
}
