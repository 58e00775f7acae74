/*
 * Serves as the base for the last link of an error handler chain. Having no child, its GetHandler
 * returns this link when it is of type T and null otherwise.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Error.Handler
{
	// Оконечный элемент цепочки наследования обработчиков ошибок.
    public abstract class ErrorHandlerCore : IErrorHandler
    {
        protected ErrorHandlerCore()
		{
		}

		public IErrorHandler GetHandler<T>() where T : IErrorHandler
		{
			if(this is T)
			{
				return this;
			}
			return null;
		}
		
		public abstract void Handle(IErrorData errorData);
    }
}
