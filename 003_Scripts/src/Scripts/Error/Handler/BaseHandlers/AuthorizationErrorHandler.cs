/*
 * Shows authorization error messages through ErrorsManager.DispatchError under the title "Error".
 * Both listed messages are passed on with the same text they matched, and any other message is
 * passed on unchanged, so every error is shown as received.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Error.Handler;

namespace com.VelteRel.Error.Handler.BaseHandlers
{
	// Обработчик ошибок авторизации игрока.
	public class AuthorizationErrorHandler : ErrorHandlerWrapper
	{
		public AuthorizationErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{	
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			switch(errorData.Message)
			{
				case "Неверный email или пароль":
					ErrorsManager.DispatchError("Error", "Неверный email или пароль", null);
					break;
				case "Имя пользователя недостаточной длины (не может быть меньше 3 символов)":
					ErrorsManager.DispatchError("Error", "Имя пользователя недостаточной длины (не может быть меньше 3 символов)", null);
					break;
				default:
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
			}
		}
	}
}
