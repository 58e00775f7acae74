/*
 * Accepts a RequestBase to send; no result is returned directly.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace com.VelteRel.Web
{
	public interface IWebController
	{
		void SendRequest(RequestBase request);
	}
			
}
