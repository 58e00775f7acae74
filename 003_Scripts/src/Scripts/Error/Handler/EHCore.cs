using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Error.Handler
{
	// Оконечный элемент цепочки наследования обработчиков ошибок.
    public class EHCore : ErrorHandlerCore
    {
        public EHCore()
			: base()
		{
		}

		/// <summary>
		/// Does nothing, so a chain ending here adds no further dispatch.
		/// </summary>
		public override void Handle(IErrorData errorData)
		{
			// Пустой обработчик.
		}
    }
}
