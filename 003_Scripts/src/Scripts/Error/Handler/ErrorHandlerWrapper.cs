/*
 * Chains error handlers. Handle runs this link's OwnHandle and then always passes the same error
 * to the child, so every link reacts to each error. GetHandler walks down the chain and returns
 * the outermost link of type T, or null once it reaches a link with no child.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Error.Handler
{
	// Родительский класс-элемент цепочки наследования обработчиков ошибок.
    public abstract class ErrorHandlerWrapper : IErrorHandler
    {
        private readonly IErrorHandler _childHandler;

        public ErrorHandlerWrapper(IErrorHandler childHandler)
		{
			_childHandler = childHandler;
		}

		// Реализуется в классе-наследнике, обрабатывая ошибки конкретной модели.
		protected abstract void OwnHandle(IErrorData errorData);
		
		public void Handle(IErrorData errorData)
		{
			OwnHandle(errorData);
			
			if(_childHandler != null)
			{
				_childHandler.Handle(errorData);
			}
		}

		public IErrorHandler GetHandler<T>() where T : IErrorHandler
		{
			if(this is T)
			{
				return this;
			}
			else if(_childHandler != null)
			{
				return _childHandler.GetHandler<T>();
			}
			else
			{
				return null;
			}
		}
    }
}
