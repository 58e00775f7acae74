/*
 * Lifecycle step that starts the network server with the port and participant count from the
 * BSBaseServerInfo layer of BSManager.ServerInfo. It completes only when NetServer raises
 * ServerInitialized and has no error path.
 */
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.Debug;
using NLog;
using com.VelteRel.Net;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    /// <summary>
    /// Инициализация сервера
    /// </summary>
    public class BSInitializeServerStep : BSBaseLifecycleStep
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSInitializeServerStep()
        {
        }

        /// <summary>
        /// Запустить шаг
        /// </summary>
        public override void Start()
        {
            // Subscribing before InitializeServer means the event is not missed if it is raised
            // during that call.
            NetServer.ServerInitialized += OnServerInitializedHandler;
            var serverInfo = ((BSBaseServerInfo) BSManager.ServerInfo.GetInfo<BSBaseServerInfo>());
            NetServer.InitializeServer(serverInfo.NumberOfParticipants, serverInfo.Port);
        }

        private void OnServerInitializedHandler()
        {
            var info = ((BSBaseServerInfo) BSManager.ServerInfo.GetInfo<BSBaseServerInfo>());

            string message = $"Server is initialized port = {info.Port} number of participants = {info.NumberOfParticipants}";
            DebugManager.Log(message);
            _logger.Debug(message);
            // Unsubscribing keeps a later ServerInitialized from finishing this step a second
            // time.
            NetServer.ServerInitialized -= OnServerInitializedHandler;
            OnFinished();
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public override string StepId
        {
            get { return "InitializeServerStep"; }
        }
        
        Logger _logger = LogManager.GetLogger("InitializeServerStep");
    }
}
