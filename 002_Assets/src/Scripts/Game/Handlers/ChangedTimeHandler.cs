using System;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class ChangedTimeHandler : GameEventHandlerWrapper
    {
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="ChangedTimeHandler"/>.
        /// </summary>
        /// <param name="childHandler">Дочерний обработчик событий.</param>
        public ChangedTimeHandler(IGameEventHandler childHandler)
            : base(childHandler)
        {
        }

        /// <summary>
        /// Обработать событие.
        /// </summary>
        /// <param name="gameEvent">Событие для обработки.</param>
        /// <param name="gameData">Игровые данные.</param>
        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as ChangedTimeOutEvent;
            if (eventCasted != null && ZBTimeOut.I && ZBTimeOut.I.Parameter != null)
            {
                ZBTimeOut.I.Parameter.Time = Convert.ToInt32(eventCasted.TimeOut);
                SessionData.GetInstance.SaveBattleTimeToEnd(ZBTimeOut.I.Parameter.Time);
            }
        }
    }
}
