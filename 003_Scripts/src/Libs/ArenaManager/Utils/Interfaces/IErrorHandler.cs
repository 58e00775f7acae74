/*
 * Error-handler chain contract: Handle processes error data, and GetHandler<T> takes a handler
 * type.
 */
using com.VelteRel.Error;

namespace com.VelteRel.Error.Handler
{
	public interface IErrorHandler
	{
		void Handle(IErrorData errorData);
		IErrorHandler GetHandler<T>() where T : IErrorHandler;
	}
}
