/*
 * Wraps another game-data object so that layers can be stacked, with each subclass adding its own
 * data while GetData walks down the chain.
 */
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.Model.Data
{
    /// <summary>
    /// Обертка игровых данных.
    /// </summary>
    public abstract class GameDataWrapper : IGameData
    {
        /// <summary>
        /// Поле хранящее данные
        /// </summary>
        [NotNull]
        private readonly IGameData _gameData;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GameDataWrapper([NotNull] IGameData gameData)
        {
            if (gameData == null)
            {
                throw new System.ArgumentNullException(nameof(gameData));
            }
            _gameData = gameData;
        }

        /// <inheritdoc />
        public IGameData GetData<T>() where T : IGameData
        {
            // If this layer is a T it is returned; otherwise the wrapped object is asked, so the
            // outermost matching layer wins.
            return this is T ? this : _gameData.GetData<T>();
        }
    }
}
