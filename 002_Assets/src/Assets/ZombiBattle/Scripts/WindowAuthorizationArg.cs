/*
 * Runs a login attempt for the authorization window. SetData should come first to supply the
 * credentials. Authorize then subscribes to the account's success and failure events and starts
 * the request, and whichever handler fires unsubscribes both before acting. Success stores the
 * UID, syncs server time, logs analytics and loads account data before entering battle or the Main
 * scene. Failure runs the caller's callback and shows the error message.
 */
using System;
using Assets.VelteRel.ZombiBattle.Scripts;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using com.VelteRel.Dialogs;
using UnityEngine;

public class WindowAuthorizationArg : IWindowAuthorizationArg, IParameter
{
    private string _email;
    private string _pass;
    private string _uid;
    private System.Action _errorCallback;

	public bool _useAutoLogin;
	
	public WindowAuthorizationArg(bool useAutoLogin) {
		_useAutoLogin = useAutoLogin;
	}

    public void Authorize(System.Action errorCallback)
    {
        _errorCallback = errorCallback;
        Game.Account.OnAuthorized += OnAuthorizedHandler;
        Game.Account.OnAuthorizedFaild += OnAuthorizedFaildHandler;
        // Auto-login passes the stored UID and no conversion data; manual login passes an empty
        // UID and the AppsFlyer conversion data.
        if (_useAutoLogin)
        {
            Game.Account.Authorize(GameConfig.GameClientVersion, _email, String.Empty, _pass, _uid, null, GetAndroidAccount.GetAccount());
        }
        else
        {
            Game.Account.Authorize(GameConfig.GameClientVersion, _email, String.Empty, _pass, String.Empty, Game.AppsFlyerJsonConversionData, GetAndroidAccount.GetAccount());
        }
    }
    
    public bool UseAutoLogin {
    	get{
    		return _useAutoLogin;
    	}
    }

    public void SetData(string email, string pass, string uid)
    {
        _email = email;
        _pass = pass;
        _uid = uid;
    }
    
    void OnAuthorizedHandler(bool isRequedNickname)
    {
        PlayerPrefs.SetString("UID", Game.Account.Data.Uid);
		PlayerPrefs.Save();
			
		// Removing both handlers keeps repeated Authorize calls from stacking subscriptions.
		Game.Account.OnAuthorized -= OnAuthorizedHandler;
		Game.Account.OnAuthorizedFaild -= OnAuthorizedFaildHandler;
        
		Game.SetServerTime();
		CommonAnalyticsHelper.SendLogInEvent();

        // Either scene change waits for account data to load; the battle path sets multiplayer
        // mode first.
        if (SessionData.GetInstance.CanLoginToBattleServer())
        {
            ZBGameController.Mode = GameMode.Multiplayer;
            Game.LoadAccountData(()=>
            {
                SessionData.GetInstance.GoToBattle();
            });
        }
        else
        {
            Game.LoadAccountData(() =>
            {
                Application.LoadLevel("Main");
            });
        }
    }
    
    
    void OnAuthorizedFaildHandler(string error)
    {
        Game.Account.OnAuthorized -= OnAuthorizedHandler;
        Game.Account.OnAuthorizedFaild -= OnAuthorizedFaildHandler;
        _errorCallback.Invoke();
        DialogManager.ShowDialog(new WindowMessageArg(error));
    }

}
