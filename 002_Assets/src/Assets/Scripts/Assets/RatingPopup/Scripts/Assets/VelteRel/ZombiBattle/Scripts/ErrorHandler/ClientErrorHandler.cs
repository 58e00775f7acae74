/*
 * Logs the name and message of incoming errors, then treats a small set of them as connection
 * loss. That set is authentication failure, a missing battle result, and unnamed errors whose
 * message matches a socket-level failure. For these it hides the menu and all windows, shows the
 * localized bad-ping message, and dispatches an "Ethernet" error whose action reloads scene 0.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
 using com.VelteRel;
 using com.VelteRel.Error;
 using com.VelteRel.Error.Handler;
 using UnityEngine;
 using Object = UnityEngine.Object;

namespace Assets.VelteRel.ZombiBattle.Scripts.ErrorHandler
{
    public class ClientErrorHandler : ErrorHandlerWrapper
    {
        public ClientErrorHandler(IErrorHandler childHandler)
            : base(childHandler)
        {
        }

        protected override void OwnHandle(IErrorData errorData)
        {
            // The MainScreen is looked up before the checks because it may not exist in the
            // current scene, and its use below is guarded.
            var mainScreen = Object.FindObjectOfType<MainScreen>();
            if (null != errorData)
            {
                if (null != errorData.Name || null != errorData.Message)
                {
                    Debug.LogError("errorData.Name = " + errorData.Name + ". errorData.Message = " + errorData.Message);
                }
            }

            // The three connection messages count only when Name is null, so a named error
            // carrying one of these texts does not match here.
            if (null != errorData &&
                (errorData.Name == "api.authenticationFailure" || errorData.Name == "battle.resultNotFound"
                 || (null == errorData.Name && null != errorData.Message && (errorData.Message == "Recv failure: Connection was reset"
                                                || errorData.Message == "couldn't connect to host"
                                                || errorData.Message.StartsWith("java.net.ConnectException:")))))
            {
                if (mainScreen)
                {
                    mainScreen.ShowMenu(false);
                }

                WindowsManager.HideAllWindows();
                Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowMessage.Label Message.Message.BadPing"));
                // The callback reloads scene 0, so the player is sent back to the first scene
                // after the error is acknowledged.
                ErrorsManager.DispatchError("Ethernet", LocalizationManager.Text("WindowMessage.Label Message.Message.BadPing"), () => Application.LoadLevel(0), string.Empty);
            }
        }
    }
}
