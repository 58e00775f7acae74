/*
 * Request handle: check IsCompleted or subscribe to Completed, then read IsError, Message and
 * ResponseData.
 */
using System;

namespace com.VelteRel.Web
{
	public interface ITransportRequest
	{

		event Action Completed;

		bool IsCompleted { get; }
		bool IsError { get; }
		string Message { get; }
		string ResponseData { get; }
	}
			
}
