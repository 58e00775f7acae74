/*
 * Shows every notification error message unchanged through ErrorsManager.DispatchError under the
 * title "Error". The switch holds only a default branch.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Error.Handler.BaseHandlers
{
	// Обработчик ошибок уведомлений.
	public class NotificationsErrorHandler : ErrorHandlerWrapper
	{
		public NotificationsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			switch(errorData.Message)
			{
				default:
					ErrorsManager.DispatchError("Error", errorData.Message, null);
					break;
			}
		}
	}
}
