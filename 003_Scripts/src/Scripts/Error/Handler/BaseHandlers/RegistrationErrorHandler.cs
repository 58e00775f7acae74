/*
 * Shows registration validation errors through ErrorsManager.DispatchError under the title
 * "Error". The listed server messages, for email format, password confirmation, password length
 * and a taken nickname or email, take the same path as any other message, so every message reaches
 * the player unchanged. After this, the wrapper still passes the error to the child handler.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Error.Handler;

namespace com.VelteRel.Error.Handler.BaseHandlers
{
	// Обоаботчик ошибок для валидации данных, введенных игроком при регистрации.
	public class RegistrationErrorHandler : ErrorHandlerWrapper
	{
		public RegistrationErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{	
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			switch(errorData.Message)
			{
				case "email имеет неверное значение":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				case "password_confirmation не совпадает с подтверждением":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				case "password недостаточной длины (не может быть меньше 6 символов)":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				case "nickname уже существует":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				case "email уже существует":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				default:
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
			}
		}
	}
}
