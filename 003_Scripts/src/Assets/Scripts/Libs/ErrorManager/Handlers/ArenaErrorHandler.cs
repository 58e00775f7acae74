/*
 * For its own handling step, forwards the error's message and code to ErrorsManager.DispatchError
 * tagged "Arena", with null as the third argument.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace com.VelteRel.Error.Handler.BaseHandlers
{
	public class ArenaErrorHandler : ErrorHandlerWrapper
	{
		public ArenaErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}
		
		protected override void OwnHandle(IErrorData errorData)
		{
			ErrorsManager.DispatchError("Arena", errorData.Message, null, errorData.Code);
		}
	}
}
