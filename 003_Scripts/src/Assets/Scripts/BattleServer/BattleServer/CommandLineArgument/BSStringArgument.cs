using com.VelteRel.Debug;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    /// <summary>
    /// Строковый аргумент
    /// </summary>
    public class BSStringArgument : BSBaseArgument
    {
        /// <summary>
        /// Значение
        /// </summary>
        [NotNull]
        private string _value;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSStringArgument([NotNull]string name, [CanBeNull]IBSArgumentValidator validator, [CanBeNull]string defaultValue = null) : base(name, validator)
        {
            _value = defaultValue;
        }

        /// <summary>
        /// Считать значения из аргументов командной строки
        /// </summary>
        public override void ReadArgument([NotNull]string arg)
        {
            if (Is(arg) == false)
            {
                return;
            }
            DebugManager.Log($"-Read argument {Name}");
            _value = arg.Substring(Name.Length);
            DebugManager.Log($"---Set value of argument {Name} = {_value}");   
        }

        /// <summary>
        /// Установить значение аргумента
        /// </summary>
        public override void SetValue(object value)
        {
            if (value is string)
            {
                _value = (string)value;
            }
        }
        
        /// <summary>
        /// Значение
        /// </summary>
        [NotNull]
        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Проверить является ли переданный аргумент рассматриваемым
        /// </summary>
        public override void Validate()
        {
            if (Validator != null)
            {
                Validator.Validate(Value);
            }
        }
    }
}
