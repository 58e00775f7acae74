/*
 * Version-check response; its JSON "result" is read into CheckVersionResult, an IDataSource with
 * no fields.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Sessions.Web.CheckVersion {
	internal class CheckVersionResponse : ResponseBase {
		[JsonName(Name = "result")]
		public CheckVersionResult Result;
	}

	internal class CheckVersionResult : IDataSource {
	}
}
