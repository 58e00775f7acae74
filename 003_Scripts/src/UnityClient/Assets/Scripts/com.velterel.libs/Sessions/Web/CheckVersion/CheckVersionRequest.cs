/*
 * Version-check call on the sessions endpoint: the request sends method "checkVersion" and expects
 * CheckVersionResponse, and the params carry the version string.
 */
using System;
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Sessions.Web.CheckVersion {
	internal class CheckVersionRequest : com.VelteRel.CheckVersion.Web.SessionsRequest {
		public CheckVersionRequest()
			: base(typeof(CheckVersionResponse)) {
			this.Method = "checkVersion";
		}
	}

	internal class CheckVersionRequestParams : RequestParamsBase {
		[JsonName(Name = "version")]
		public string Version;
	}
}
