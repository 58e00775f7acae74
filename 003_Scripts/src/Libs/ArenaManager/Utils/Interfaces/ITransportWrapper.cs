/*
 * Sends string data to a URI and returns a request handle to track it.
 */
using JetBrains.Annotations;
using System;

namespace com.VelteRel.Web
{
	public interface ITransportWrapper
	{
		ITransportRequest Send(Uri uri, string data);
	}
}
