/*
 * Wraps another IWebController. Each request it sends has its Completed action replaced by a hook,
 * and the hook restores the original action and then invokes it, whether the response succeeded or
 * not.
 */
using System;
using JetBrains.Annotations;
using NLog;
using com.VelteRel.Dialogs;

namespace com.VelteRel.Web
{
	public class NetworkErrorFilter : IWebController
    {
        public NetworkErrorFilter([NotNull] IWebController webController)
        {
            _webController = webController;
        }


        public void SendRequest(RequestBase request)
        {
            if (request == null) throw new ArgumentNullException("request");

            var completeAction = request.Completed;
            request.Completed = () => PreprocessResponse(request, completeAction);
            // The hook is installed before sending, so the inner controller's completion call
            // reaches it.
            _webController.SendRequest(request);
        }


        private void PreprocessResponse(RequestBase request, Action completeAction)
        {
            // The original action is restored first, so a resend through this filter wraps that
            // action again instead of stacking hooks.
            request.Completed = completeAction;
            if (request.Response.Ok)
            {
                request.OnCompleted();
                return;
            }

            var webError = request.Response.Error;
            if (webError.IsProcessed == true)
            {
                request.OnCompleted();
            }
            else
            {
                request.OnCompleted();
            }
        }


        /// <summary>
        /// Yes resends the same request through this filter. No flags the error as processed and
        /// then completes the request.
        /// </summary>
        private IYesNoDialogArg GetRetryOrRestartDialogArg(RequestBase request)
        {
            return new YesNoDialogArg
                {
                    ActionYes = () => SendRequest(request),
                    ActionNo = () =>
                        {
                            request.Response.Error.IsProcessed = true;
                            request.OnCompleted();
                        }
                };
        }


        #region Private Fields

        public const string NAME_NETWORK_CONNECTION = "network.connection";

        public const string NAME_NETWORK_JSON = "network.json";

        private readonly IWebController _webController;

        private readonly Logger logger = LogManager.GetLogger("NetworkErrorFilter");

        #endregion
    }
}
