using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    /// <summary>
    /// Класс предоставляющий обработчик события завершения боя.
    /// </summary>
    public class FinishBattleHandler : GameEventHandlerWrapper
    {
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="FinishBattleHandler"/>.
        /// </summary>
        /// <param name="childHandler">Дочерний обработчик событий.</param>
        public FinishBattleHandler(IGameEventHandler childHandler) : base(childHandler)
        {
        }

        /// <summary>
        /// Обработать событие.
        /// </summary>
        /// <param name="gameEvent">Событие для обработки.</param>
        /// <param name="gameData">Игровые данные.</param>
        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as BattleFinishedEvent;
            var dataCasted = gameData.GetData<BattleData>() as BattleData;
            if (eventCasted != null && dataCasted != null)
            {
                dataCasted.BattleIsFinished = true;
            }
        }
    }
}
