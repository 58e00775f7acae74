/*
 * Holds one integer command-line setting. It starts at the default, ReadArgument overwrites it
 * when a raw argument begins with the name and the rest parses as an int, SetValue overwrites it
 * only from a boxed int, and Validate passes the current value to the optional validator.
 */
using System;
using com.VelteRel.Debug;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    /// <summary>
    /// Целочисленный аргумент
    /// </summary>
    public class BSIntArgument : BSBaseArgument
    {
        /// <summary>
        /// Значение
        /// </summary>
        private int _value;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSIntArgument([NotNull]string name, [CanBeNull]IBSArgumentValidator validator, int defaultValue = 0) : base(name, validator)
        {
            _value = defaultValue;
        }

        /// <summary>
        /// Считать значения из аргументов командной строки
        /// </summary>
        public sealed override void ReadArgument(string arg)
        {
            if (Is(arg) == false)
            {
                return;
            }
            DebugManager.Log($"-Read argument {Name}");
            // The match is by prefix, so a name "-port=" with the argument "-port=7777" leaves
            // "7777" to parse. Everything after the name is parsed, so the name must include any
            // separator.
            var cmdLineArgValue = arg.Substring(Name.Length);

            // If parsing fails, TryParse has already set the value to 0 before the exception is
            // thrown.
            if (int.TryParse(cmdLineArgValue, out _value) == false)
            {
                throw new Exception(string.Format("Can not parse arg {0}.", arg));
            }   
            DebugManager.Log($"---Set value of argument {Name} = {_value}");   
        }

        /// <summary>
        /// Установить значение аргумента
        /// </summary>
        public override void SetValue(object value)
        {
            // Any other type, including a boxed long, is ignored and the previous value stays.
            if (value is int)
            {
                _value = (int)value;
            }
        }
    
        /// <summary>
        /// Значение
        /// </summary>
        public int Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Проверить является ли переданный аргумент рассматриваемым
        /// </summary>
        public override void Validate()
        {
            Validator?.Validate(Value);
        }
    }
}
