/*
 * Lifecycle step that fills the given argument objects from the process command line through the
 * supplied reader and then validates each one. Any exception from reading or validation becomes a
 * step error, so the lifecycle stops.
 */
using System;
using com.VelteRel.BattleServer.CommandLineArguments;
using JetBrains.Annotations;
using NLog;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    /// <summary>
    /// Шаг по считыванию аргументов командной строки
    /// </summary>
    public class BSParseArgumentsStep : BSBaseLifecycleStep
    {
        /// <summary>
        /// Аргументы командной строки
        /// </summary>
        [NotNull] private readonly BSBaseArgument[] _arguments;

        /// <summary>
        /// Считыватель аргументов
        /// </summary>
        [NotNull] private readonly IBSReaderCommandLineArgs _readerCommandLineArgs;   
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSParseArgumentsStep(BSBaseArgument[] arguments, IBSReaderCommandLineArgs readerCommandLineArgs)
        {
            _arguments = arguments;
            // Only the reader is checked here, and a missing reader throws at construction rather
            // than at Start.
            if (readerCommandLineArgs == null)
            {
                throw new Exception("BSParseArgumentsStep parametor ReaderCommandLineArgs is not set");
            }

            _readerCommandLineArgs = readerCommandLineArgs;
        }

        
        /// <summary>
        /// Считать параметры переданные в комантную строку
        /// </summary>
        public override void Start()
        {
            try
            {
                _readerCommandLineArgs.Read(_arguments);
                // Validation runs after reading so each argument checks either its parsed value or
                // its default.
                Validate();
            }
            catch (Exception ex)
            {
                // The exception message, such as a validator's configured text, becomes
                // ErrorMessage; returning skips OnFinished so Finished is raised once.
                FinishWithError(ex.Message);
                return;
            }

            OnFinished();
        }

        /// <summary>
        /// Валидация
        /// </summary>
        private void Validate()
        {
            // Arguments are checked in array order, and the first one that fails throws, leaving
            // the rest unchecked.
            for (int i = 0; i < _arguments.Length; i++)
            {
                _arguments[i].Validate();
            }
        }


        /// <summary>
        /// Ид шага
        /// </summary>
        public override string StepId
        {
            get { return "ParseArguments"; }
        }

        /// <summary>
        /// Логер
        /// </summary>
        private readonly Logger logger = LogManager.GetLogger("ParseArgumentsStep");
    }
}
