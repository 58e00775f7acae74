using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.Model.Events
{
    /// <summary>
    /// Очередь событий. Основное назначение - лог игровых событий для их прокрутки на клиенте.
    /// </summary>
    public class GameEventQueue
    {
        /// <summary>
        /// Время жизни(количество действий)
        /// </summary>
        private readonly int _maxPending;

        private int _tail = 0;

        private int _head = 0;

        /// <summary>
        /// События
        /// </summary>
        [NotNull]
        private IGameEvent[] _pending;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GameEventQueue(int maxPending)
        {
            _maxPending = maxPending;
            _pending = new IGameEvent[_maxPending];
        }

        /// <summary>
        /// Добавить событие
        /// </summary>
        public void Add(IGameEvent gameEvent)
        {
            if (gameEvent != null)
            {
                if ((_tail + 1) % _maxPending != _head)
                {
                    _pending[_tail] = gameEvent;
                    _tail = (_tail + 1) % _maxPending;
                }
            }
        }

        /// <summary>
        /// Получить следующее событие
        /// </summary>
        [CanBeNull]
        public IGameEvent GetNextEvent()
        {
            if (_head == _tail)
            {
                return null;
            }

            var ev = _pending[_head];
            _head = (_head + 1) % _maxPending;

            return ev;
        }

        /// <summary>
        /// Проверить есть ли необработаные события
        /// </summary>
        public bool Has()
        {
            if (_head == _tail) return false;
            return true;
        }
    }
}
