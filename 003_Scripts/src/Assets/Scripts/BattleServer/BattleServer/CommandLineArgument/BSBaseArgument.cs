using com.VelteRel.Debug;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    /// <summary>
    /// Базовый класс аргумента.
    /// </summary>
    public abstract class BSBaseArgument
    {
        /// <summary>
        /// Имя аргумента
        /// </summary>
        [NotNull]
        private readonly string _name;
        
        /// <summary>
        /// Валидатор
        /// </summary>
        [CanBeNull]
        protected readonly IBSArgumentValidator Validator;
        
        /// <summary>
        /// Прочитать аргумент
        /// </summary>
        public abstract void ReadArgument([NotNull]string arg);
        
        /// <summary>
        /// Установить значение аргумента
        /// </summary>
        public abstract void SetValue([NotNull]object value);

        /// <summary>
        /// Проверить является ли переданный аргумент рассматриваемым
        /// </summary>
        public abstract void Validate();
        
        /// <summary>
        /// Конструктор
        /// </summary>
        protected BSBaseArgument([NotNull]string name, [CanBeNull]IBSArgumentValidator validator)
        {
            _name = name;
            Validator = validator;
        }

        /// <summary>
        /// Имя аргумента
        /// </summary>
        [NotNull]
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Проверяет является ли переданный аргумент данным
        /// </summary>
        public bool Is(string arg)
        {
            return arg.StartsWith(Name);
        }
    }
}
