/*
 * Handles the auto-login choice window. A new player goes to name registration, while Facebook
 * login on mobile goes through the social plugin's OnLogin event into the account's OAuth login.
 * That login then leads to either a nickname prompt or loading the Main scene, and each handler
 * detaches itself once it fires.
 */
using UnityEngine;
using com.VelteRel;

public class WindowSelectAutoLoginArg : IWindowSelectAutoLoginArg
{
	public void FBAuthorize()
	{
        if (Application.isMobilePlatform)
        {
            var social = SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook);
            // Removing before adding keeps repeated taps from attaching the handler twice; Login
            // is called only when the plugin reports it is initialized.
            social.OnLogin -= HandleOnLogin;
            social.OnLogin += HandleOnLogin;
            if (social.IsInit)
            {
                social.Login();
            }
        }
	}
    public void NewPlayer()
    {
        WindowsManager.ShowWindow<WindowEnterRegistrationName>(new WindowEnterRegistrationNameArg());
    }
    void HandleOnLogin(string userId, string accessToken)
    {
        if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook) != null)
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin -= HandleOnLogin;
        if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.VKontakte) != null)
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.VKontakte).OnLogin -= HandleOnLogin;
        Game.Account.OnOauthLogin += HandleOnOauthLogin;
        Game.Account.OauthLogin(accessToken, userId, string.Empty, SocialPlatformType.fb, Game.AppsFlyerJsonConversionData);
        
    }

    /// <summary>
    /// Clears the stored email and password and keeps only the account UID, then branches on
    /// whether the server asks for a nickname.
    /// </summary>
    void HandleOnOauthLogin(bool nickNameNeeded)
    {
        PlayerPrefs.SetString("Email", string.Empty);
        PlayerPrefs.SetString("Password", string.Empty);
        PlayerPrefs.SetString("UID",Game.Account.Data.Uid);
        PlayerPrefs.Save();
        Game.Account.OnOauthLogin -= HandleOnOauthLogin;
        Game.SetServerTime();
        Assets.VelteRel.ZombiBattle.Scripts.Utils.CommonAnalyticsHelper.SendLogInEvent();
        if (nickNameNeeded)
        {
            WindowsManager.ShowWindow<WindowEnterName>(new WindowEnterNameArg());
        }
        else
        {
            Debug.Log("Creating window wait");
            WindowsManager.ShowWindow<WindowWait>(new WindowWaitArg());
            Game.LoadAccountData(() => { Application.LoadLevel("Main"); });
        }
    }
}
