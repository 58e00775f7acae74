/*
 * Runs the startup splash. It shows the first logo texture and routes dialog requests to the
 * window manager. In release builds it waits for a ping result before moving on to the
 * Authorization scene, while non-release builds skip the ping and load scene index 1 at once.
 * Update polls the ping each frame and either shows a retry dialog or proceeds.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Class logos
/// Использует для предварительной загрузки сервисов и начала работы игры.
/// </summary>
public class Logos : MonoBehaviour
{
    public string value = string.Empty;


    /// <summary>
    /// Список картинок логотипов компаний.
    /// </summary>
    public Texture[] Textures;
    /// <summary>
    /// UI элемент заставки.
    /// </summary>
    public UITexture UiTexture;


    private string SERVER_URL = "http://203.0.113.10/";
    public string Version = "1.4.1";
    /// <summary>
    /// Gates Update. The flag is cleared while a dialog is open or after proceeding, so the check
    /// does not repeat every frame.
    /// </summary>
    private bool _isNeedPingCheck = true;
    public bool IsRelease = false;

    //Контроллер версий
    private ControlVersion _controlVersion;

    //Утилита для пинга
    private WebPing _webPing;


    void Awake()
    {
        _controlVersion = GetComponent<ControlVersion>();
        UnityWebController.SetBaseUrl(SERVER_URL);
    }

    void Start()
    {
        UiTexture.mainTexture = Textures[0];

        DialogManager.MessageDialogAction = arg =>
        {
            WindowsManager.ShowWindow<WindowMessage>(arg as WindowMessageArg);
        };

        DialogManager.YesNoDialogAction = arg =>
        {
            WindowsManager.ShowWindow<WindowDialog>(arg as WindowDialogArg);
        };

        if (IsRelease)
        {
            _webPing = Game.WebPingHelper;
        }
        else
        {
            Application.LoadLevel(1);
        }
    }

    void Update()
    {
        // Until PingTime is non-zero nothing happens, and polling continues on the next frame.
        if (!_isNeedPingCheck || _webPing == null || _webPing.PingTime == 0)
        {
            return;
        }

        // Values below 1 open a message dialog. Checking resumes only after its OK button sets the
        // flag again.
        if (_webPing.PingTime < 1)
        {
            _isNeedPingCheck = false;

            DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("WindowMessage.Label Message.Message.LogosBadPing"))
            {
                ActionOk = () =>
                {
                    _isNeedPingCheck = true;
                },
                LabelOk = LocalizationManager.Text("WindowMessage.ButtonOkBadPing")
            });
        }
        else
        {
            _isNeedPingCheck = false;
            // After a good ping the base URL is set again and the Authorization scene loads.
            UnityWebController.SetBaseUrl(SERVER_URL);
            OnControlVersionCompleted(true);
        }
    }

    private void OnControlVersionCompleted(bool isOk)
    {
        if (isOk)
        {
            Application.LoadLevel("Authorization");
        }
        else
        {
            // On failure, pressing OK opens the game's store page.
            DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("WindowMessage.BadVersion"))
            {
                ActionOk = () =>
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=ru.fenvazo.zp");
                },
                LabelOk = LocalizationManager.Text("WindowMessage.ButtonOkBadVersion")
            });
        }
    }
}
