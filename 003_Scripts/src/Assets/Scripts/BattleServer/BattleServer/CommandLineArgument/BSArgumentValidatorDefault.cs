/*
 * Checks one command-line argument value and rejects it by logging the configured message to NLog
 * and DebugManager, then throwing an Exception that carries the message; BSStringArgument.Validate
 * passes its Value to the string overload.
 */
using System;
using com.VelteRel.Debug;
using JetBrains.Annotations;
using NLog;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    /// <summary>
    /// Валидатор аргументов командной строки
    /// </summary>
    public class BSArgumentValidatorDefault : IBSArgumentValidator
    {
        /// <summary>
        /// Текст исключения валидаци параметра
        /// </summary>
        [NotNull]
        readonly string _nameExaption;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSArgumentValidatorDefault(string nameExaption)
        {
            _nameExaption = nameExaption;
        }

        /// <summary>
        /// Валидация строковых параметров
        /// </summary>
        public void Validate(string value)
        {
            // Null and empty strings both fail, so a string argument that was never read and has
            // no default is rejected.
            if (string.IsNullOrEmpty(value))
            {
                _logger.Error(_nameExaption);
                DebugManager.Log(_nameExaption);
                throw new Exception(_nameExaption);
            }
        }

        /// <summary>
        /// Валидация целочисленных параметров
        /// </summary>
        public void Validate(int value)
        {
            if (value <= 0)
            {
                _logger.Error(_nameExaption);
                DebugManager.Log(_nameExaption);
                // Here the message is used as a format string with the value as {0}, e.g. "Port
                // {0} is invalid" with -1 gives "Port -1 is invalid"; zero also fails.
                throw new Exception(string.Format(_nameExaption, value));
            }
        }
        
        /// <summary>
        /// Логгер
        /// </summary>
        [NotNull]
        private Logger _logger = LogManager.GetLogger("BSArgumentValidatorDefault");
    }
}
