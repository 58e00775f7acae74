/*
 * Translates the short duel error codes d1 to d4 into Russian texts for the player and dispatches
 * them under the title "Error". The texts cover the time format, a time not later than the game
 * menu's, a request that is no longer current and a technical error. Other messages are shown
 * unchanged.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Error.Handler;

namespace com.VelteRel.Error.Handler
{
	public class DuelsErrorHandler : ErrorHandlerWrapper
	{
		public DuelsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{	
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			switch(errorData.Message)
			{
				case "d1":
					ErrorsManager.DispatchError("Error", "Некорректный формат времени. Пожалуйста, укажите время в формате \"Часы : Минуты\"", null);
					break;
				
				case "d2":
					ErrorsManager.DispatchError("Error", "Пожалуйста, укажите время более позднее, чем время в меню игры.", null);
					break;
				
				case "d3":
					ErrorsManager.DispatchError("Error", "Данная заявка уже не актуальна. Выберите другую заявку.", null);
					break;
				
				case "d4":
					ErrorsManager.DispatchError("Error", "Техническая ошибка.", null);
					break;
				
				default:
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
			}
		}
	}
}
