using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.Model.Data
{
    /// <summary>
    /// Коллекция игроков.
    /// </summary>
    public class Players : IGameData
    {
        private readonly List<IPlayer> _players;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Players()
        {
            _players = new List<IPlayer>();
        }

        /// <summary>
        /// Добавить игрока
        /// </summary>
        /// <param name="player">Новый игрок</param>
        public void AddPlayer(IPlayer player)
        {
            if (player != null)
            {
                if (_players.Find(c => c.ID == player.ID) == null)
                {
                    _players.Add(player);
                }
            }
        }

        /// <summary>
        /// Получить игрока по его id
        /// </summary>
        [CanBeNull]
        public IPlayer GetPlayer([NotNull] string id)
        {
            return _players.Find(c => c.ID == id);
        }

        /// <summary>
        /// Проверить содержит ли коллекция игрока по его id
        /// </summary>
        public bool Has([NotNull] string id)
        {
            return _players.Find(c => c.ID == id) != null;
        }

        /// <summary>
        /// Количество игроков в матче
        /// </summary>
        public int NumberOfPlayers => _players.Count;

        /// <summary>
        /// Игрок по индексу
        /// </summary>
        [CanBeNull]
        public IPlayer this[int index]
        {
            get
            {
                if (index >= 0 && index < _players.Count)
                {
                    return _players[index];
                }

                return null;
            }
        }

        /// <inheritdoc />
        public IGameData GetData<T>() where T : IGameData
        {
            return this is T ? this : null;
        }

        /// <summary>
        /// Перевести в массив
        /// </summary>
        [NotNull]
        public T[] ToArray<T>() where T : IPlayer
        {
            var from = _players.ToArray();
            var to = new T[from.Length];
            for (int i = 0; i < from.Length; i++)
            {
                if (from[i] is T)
                {
                    to[i] = (T) from[i];
                }
            }

            return to;
        }
    }
}
