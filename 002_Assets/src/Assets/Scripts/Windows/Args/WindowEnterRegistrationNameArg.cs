/*
 * Registers an account through Game.Account. On success it stores the email and password in
 * PlayerPrefs, sets server time and sends an analytics event. It then asks for a nickname, or
 * shows the wait window and loads account data before the Main scene. Success and failure both
 * remove both subscriptions, so each Register call is handled once.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;

/// <summary>
/// Регистрирует игрока; без ника он выбирается следом в WindowEnterName, иначе загружается главное меню.
/// </summary>
public class WindowEnterRegistrationNameArg : IParameter
{
    private string _nickname;
    private string _email;
    private string _pass;

    public void Register(string nickname, string email, string pass, string confirmPass)
    {
        _nickname = nickname;
        _email = email;
        _pass = pass;
        Game.Account.OnRegistred += OnRegistredHandler;
        Game.Account.OnRegistreFaild += Unsubscribe;
        Game.Account.Register(nickname, email, pass, confirmPass, AuthorizationScreen.uid, Game.AppsFlyerJsonConversionData, GetAndroidAccount.GetAccount());
    }

    private void OnRegistredHandler(string needConfirmByMail, int refTimeLife)
    {
        Unsubscribe();
        PlayerPrefs.SetString("Email", _email);
        PlayerPrefs.SetString("Password", _pass);
        PlayerPrefs.Save();
        Game.SetServerTime();
        CommonAnalyticsHelper.SendRegistrationEvent();

        // Only string.Empty is checked: an empty nickname opens WindowEnterName, while a null one
        // takes the else branch and loads the menu.
        if (_nickname == string.Empty)
        {
            WindowsManager.ShowWindow<WindowEnterName>(new WindowEnterNameArg());
        }
        else
        {
            WindowsManager.ShowWindow<WindowWait>(new WindowWaitArg());
            Game.LoadAccountData(() => { Application.LoadLevel("Main"); });
        }
    }

    private void Unsubscribe()
    {
        Game.Account.OnRegistred -= OnRegistredHandler;
        Game.Account.OnRegistreFaild -= Unsubscribe;
    }
}
