/*
 * CheckVersion passes the version to the SessionsDAO created in the constructor and re-raises its
 * boolean result through OnCheckVersion; Data exposes that DAO's session data.
 */
using System;
using com.VelteRel.Sessions.Data;
using com.VelteRel.Web;
using JetBrains.Annotations;

namespace com.VelteRel.Sessions {
	public class Sessions: ModelBase {
		public Sessions(IWebController webController)
			: base(new SessionsDAO(webController)) {
		}

		public event Action<bool> OnCheckVersion {
			add { _onCheckVersion += value; }
			remove { _onCheckVersion -= value; }
		}

		protected SessionsDAO Dao {
			get { return (SessionsDAO)base.Dao; }
		}
		
		public SessionsData Data {
			get { return Dao.Data; }
		}
		
		public void CheckVersion(string version) {
			Dao.SendCheckVersionQuery(version,
				ok => {
					// The delegate is read when the response arrives, so only handlers subscribed
					// by then hear the result.
					if (_onCheckVersion != null) {
						_onCheckVersion(ok);
					}
				});
		
	        }

        #region Events
		private Action<bool> _onCheckVersion;
        #endregion
	}
}
