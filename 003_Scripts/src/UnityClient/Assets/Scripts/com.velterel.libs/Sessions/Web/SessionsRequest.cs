/*
 * Base for requests sent to the sessions endpoint; subclasses choose the response type.
 */
using System;
using JetBrains.Annotations;
using com.VelteRel.Web;

namespace com.VelteRel.CheckVersion.Web {
	internal class SessionsRequest : RequestBase {
		public SessionsRequest(Type typeResponse)
			: base("/api/v1/sessions", typeResponse) {
		}
	}
}
