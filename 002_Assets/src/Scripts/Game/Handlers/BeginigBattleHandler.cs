using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    /// <summary>
    /// Класс предоставляющий обработчик события запуска начала боя.
    /// </summary>
    public class BeginigBattleHandler : GameEventHandlerWrapper
    {
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="BeginigBattleHandler"/>.
        /// </summary>
        /// <param name="childHandler">Дочерний обработчик событий.</param>
        public BeginigBattleHandler(IGameEventHandler childHandler)
            : base(childHandler)
        {
            // hack
            if (ZBGameController.Mode == GameMode.Multiplayer)
            {
                SessionData.GetInstance.SaveBattleStatus("BattleIsStarted", "true");
            }

        }

        /// <summary>
        /// Обработать событие.
        /// </summary>
        /// <param name="gameEvent">Событие для обработки.</param>
        /// <param name="gameData">Игровые данные.</param>
        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as BeginigBattleEvent;
            if (eventCasted == null)
            {
                return;
            }
            var dataCasted = gameData.GetData<BattleData>() as BattleData;
            if (dataCasted != null)
            {
                dataCasted.BattleIsStarted = true;
            }
        }
    }
}
