/*
 * Sends one version-check request at a time. On success it reads the result through the
 * CheckVersionDsr reader, which is passed to the base together with a new SessionsData.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Sessions.DataSourceReaders;
using com.VelteRel.Sessions.Data;
using com.VelteRel.Sessions.Web.CheckVersion;
using com.VelteRel.Web;
using JetBrains.Annotations;
using com.VelteRel.Account.Data;
namespace com.VelteRel.Sessions {
	public class SessionsDAO: DAOBase {

        #region Private Fields
		private RequestBase _request;

		private Action<bool> _callback;
		#endregion

		public SessionsDAO(IWebController webController)
			: base(new SessionsData(), webController,
			       new CheckVersionDsr()) {
		}
		
		public SessionsData Data {
			get { return (SessionsData)base.Data; }
		}

		public void SendCheckVersionQuery(string version, Action<bool> callback = null) {
			// A non-null _request means a check is still pending, and any call made meanwhile is
			// ignored, including its version and callback.
			if(_request == null) {
				_request = new CheckVersionRequest() {
									            Parameters = new CheckVersionRequestParams() {
													Version = version,
								            }
								        };
				_callback = callback;
				SendRequest(_request, OnCheckVersionHandler);
			}
		}
		
		private void OnCheckVersionHandler() {
			bool ok = _request.Response.Ok;
			if (ok) {
				Read(((CheckVersionResponse)_request.Response).Result);
				_request = null;
			} else {
				_request = null;
			}
			// _request is already cleared at this point, so the callback may start a new check.
			if(_callback != null)
				_callback(ok);
		}
	}

}
