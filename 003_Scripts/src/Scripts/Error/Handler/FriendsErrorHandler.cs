/*
 * Shows friend-list error messages under the title "Error". The not-found message has its own case
 * but is dispatched exactly like the default, so all messages appear unchanged.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Error.Handler;

namespace com.VelteRel.Error.Handler
{
	// Обработчик ошибок для работы со списком друзей.
	public class FriendsErrorHandler : ErrorHandlerWrapper
	{
		public FriendsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{	
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			switch(errorData.Message)
			{
				case "Игрок с таким email или nickname не найден":
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
				
				default:
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
			}
		}
	}
}
