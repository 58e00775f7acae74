/*
 * Each button handler sets the web controller's base URL to one fixed server address and then
 * loads the Authorization scene. Awake routes the dialog manager's message and yes/no dialog
 * actions to the window manager, so dialogs raised from any later screen open as WindowMessage or
 * WindowDialog windows.
 */
using com.VelteRel.Dialogs;
using UnityEngine;

public class SelectServerScreen : MonoBehaviour
{
    public const string TEST_SERVER_URL = "http://203.0.113.10:81/";
    public const string TEST_SERVER2_URL = "http://203.0.113.11:81";
    public const string REAL_SERVER_URL = "http://203.0.113.12/";
    public const string REAL_CHINA_SERVER_URL = "http://203.0.113.13:81";
    public const string CHINA_SERVER_URL = "http://203.0.113.14:81";
    public const string VT_SERVER_URL = "http://203.0.113.15:81";
    public const string FR_SERVER_URL = "http://203.0.113.16:81";
    private ControlVersion _controlVersion;

    private void Awake()
    {
        // The argument is cast to the window's own argument type, so passing an argument of any
        // other type throws InvalidCastException.
        DialogManager.MessageDialogAction = arg => WindowsManager.ShowWindow<WindowMessage>((WindowMessageArg)arg);
        DialogManager.YesNoDialogAction = arg => WindowsManager.ShowWindow<WindowDialog>((WindowDialogArg)arg);
    }

    public void OnTestServerButtonClick()
    {
        // The base URL is set before the scene change, so the address is already in place when the
        // Authorization scene starts.
        UnityWebController.SetBaseUrl(TEST_SERVER_URL);
        LoadStartScreen();
    }

    public void OnTestServer2ButtonClick()
    {
        UnityWebController.SetBaseUrl(TEST_SERVER2_URL);
        LoadStartScreen();
    }

    public void OnRealServerButtonClick()
    {
        UnityWebController.SetBaseUrl(REAL_SERVER_URL);
        LoadStartScreen();
    }

    public void OnRealChinaServerButtonClick()
    {
        UnityWebController.SetBaseUrl(REAL_CHINA_SERVER_URL);
        LoadStartScreen();
    }

    public void OnChinaServerButtonClick()
    {
        UnityWebController.SetBaseUrl(CHINA_SERVER_URL);
        LoadStartScreen();
    }

    public void OnVTServerButtonClick()
    {
        UnityWebController.SetBaseUrl(VT_SERVER_URL);
        LoadStartScreen();
    }

    public void OnFRServerButtonClick()
    {
        UnityWebController.SetBaseUrl(FR_SERVER_URL);
        LoadStartScreen();
    }

    private void LoadStartScreen()
    {
            // Loads the scene by name, replacing the current one; the Authorization scene must be
            // in the build settings.
            Application.LoadLevel("Authorization");
    }
}
