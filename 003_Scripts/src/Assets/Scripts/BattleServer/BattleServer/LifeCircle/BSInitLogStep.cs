/*
 * Lifecycle step that builds an NLog configuration sending every logger at Debug and above to both
 * the console and a per-run file, then installs it globally. Start reads the file name and folder
 * from the BSLogInfo layer of BSManager.ServerInfo and checks them. It then builds the file path
 * and finishes with an error if a value is missing or NLog rejects the configuration. On success
 * it logs the chosen file and signals completion.
 */
using System;
using System.IO;
using com.VelteRel.BattleServer.Data.ServerInfo;
using JetBrains.Annotations;
using NLog;
using NLog.Config;
using NLog.Targets;
using com.VelteRel.Debug;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    /// <summary>
    /// Шаг по инициализации логгера
    /// </summary>
    public class BSInitLogStep : BSBaseLifecycleStep
    {
        /// <summary>
        /// Лэйаут по умолчанию
        /// </summary>
        private const string DEFAULT_LAYOUT = "${date} ${level} ${logger} ${message}";

        /// <summary>
        /// Добавлять ли таргет для юнити
        /// </summary>
        public bool AddUnityLogTarget { get; set; }

        /// <summary>
        /// Лэйаут
        /// </summary>
        [CanBeNull]
        public string Layout { get; set; }

        [NotNull] private readonly Logger log = LogManager.GetLogger("InitLogStep");
        private string fullFileName;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSInitLogStep()
        {
            Layout = DEFAULT_LAYOUT;
        }

        /// <inheritdoc />
        public override string StepId
        {
            get { return "InitLog"; }
        }

        /// <inheritdoc />
        public override void Start()
        {
            base.Start();

            // Validate returns true when something is missing and has already set IsError and
            // ErrorMessage; FinishWithError raises Finished so the lifecycle stops.
            if (Validate())
            {
                FinishWithError(ErrorMessage);
                return;
            }

            // BSManager.ServerInfo must contain a BSLogInfo layer, which GetInfo finds by walking
            // the wrapper chain.
            var info = ((BSLogInfo) BSManager.ServerInfo.GetInfo<BSLogInfo>());
            // This must be set before CreateConfig because AddFileTarget reads it; a new Guid on
            // each Start gives a distinct file, e.g. Path "logs" and FileName "bs" give
            // logs/bs_<guid>.log.
            fullFileName = Path.Combine(info.Path, info.FileName + "_" + Guid.NewGuid() + ".log");

            try
            {
                // Assigning the property replaces any earlier NLog configuration for all loggers.
                LogManager.Configuration = CreateConfig();
            }
            catch (Exception ex)
            {
                FinishWithError(ex.Message);
                return;
            }

            log.Info("Log configured. File target is {0}.", fullFileName);
            OnFinished();
        }

        [NotNull]
        private NLog.Config.LoggingConfiguration CreateConfig()
        {
            NLog.Config.LoggingConfiguration config = new NLog.Config.LoggingConfiguration();
            AddConsoleTarget(config);
            AddFileTarget(config);
            return config;
        }

        private void AddConsoleTarget([NotNull] NLog.Config.LoggingConfiguration config)
        {
            ConsoleTarget ctarget = new ConsoleTarget
            {
                Layout = Layout
            };

            // The "*" pattern matches every logger name, so all output at Debug or higher reaches
            // this target.
            var cr = new LoggingRule("*", LogLevel.Debug, ctarget);

            config.AddRule(cr);
        }

        private void AddFileTarget([NotNull] NLog.Config.LoggingConfiguration config)
        {
            FileTarget ftarget = new FileTarget()
            {
                FileName = fullFileName,
                Layout = Layout
            };

            var fr = new LoggingRule("*", LogLevel.Debug, ftarget);

            config.AddRule(fr);
        }

        private bool Validate()
        {
            var logInfo = ((BSLogInfo) BSManager.ServerInfo.GetInfo<BSLogInfo>());
            DebugManager.Log("InitLog info = " + logInfo);
            if (string.IsNullOrEmpty(logInfo.FileName))
            {
                ErrorMessage = "LogFileName is not set.";
                log.Error(ErrorMessage);

                IsError = true;
                return true;
            }

            if (string.IsNullOrEmpty(logInfo.Path))
            {
                ErrorMessage = "LogPath is not set.";
                log.Error(ErrorMessage);

                IsError = true;
                return true;
            }

            // An empty Layout is replaced rather than rejected, and this runs before the targets
            // read it.
            if (string.IsNullOrEmpty(Layout))
            {
                Layout = DEFAULT_LAYOUT;
                log.Info("Property Layout is empty, applied default layout.");
            }

            return false;
        }
    }
}
