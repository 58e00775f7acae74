/*
 * Sends a chosen nickname through Game.Account. On success it shows the wait window, loads account
 * data, then loads the Main scene. The handler removes itself first, so each call gets one answer;
 * a failure does nothing more.
 */
using UnityEngine;

/// <summary>
/// Сохраняет выбранный ник на сервере и загружает главное меню.
/// </summary>
public class WindowEnterNameArg : IParameter
{
    public void UpdateAccount(string nickname)
    {
        Game.Account.OnUpdateAccount += OnUpdateAccountHandler;
        Game.Account.UpdateAccount(nickname);
    }

    private void OnUpdateAccountHandler(bool isOk)
    {
        Game.Account.OnUpdateAccount -= OnUpdateAccountHandler;
        if (isOk)
        {
            WindowsManager.ShowWindow<WindowWait>(new WindowWaitArg());
            Game.LoadAccountData(() => { Application.LoadLevel("Main"); });
        }
    }
}
