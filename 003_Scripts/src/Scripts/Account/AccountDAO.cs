/*
 * Keeps one account record and lets the game client send account-related server requests one at a
 * time, folding each successful reply into that record. Every Send method builds a typed request,
 * stores it in the single _request slot and hands SendRequest a parameterless handler. That
 * handler reads the reply back from the same slot, passes the result to Read on success, clears
 * the slot and then, for most request kinds, reports the outcome through a stored callback.
 * Because the slot is shared, a call made while any request is pending is dropped without error
 * and its callback is never invoked. Callers therefore wait for one callback before starting the
 * next request.
 */
namespace com.VelteRel.Account
{
using System;
using com.VelteRel;
using com.VelteRel.Web;
using DataSourceReaders;
using Web;
using Web.CustomizationShop;
using Web.GetAccount;
using Web.Registration;
using Web.Authorization;
using com.VelteRel.Account.Web;

using Web.Oauth.UpdateAccount;

using Web.RegistrationIdReceived;

using JetBrains.Annotations;
using com.VelteRel.Account.Data;
using com.VelteRel.Account.Web.Exchange;
using com.VelteRel.Debug;

using com.VelteRel.Account.Web.CustomizationShop;

using Web.Oauth.OauthLogin;

/// <summary>
/// Account DAO.
/// </summary>
public class AccountDAO : DAOBase
{
    /// <summary>
    /// Hides the base Data property behind the concrete type; the cast relies on the constructor
    /// passing an AccountData to the base class.
    /// </summary>
    public new AccountData Data
    {
        get { return ((AccountData)(base.Data)); }
    }

    /// <summary>
    /// Holds the one request in flight; non-null means a reply is pending. Every handler sets it
    /// back to null on both success and failure, which is what lets the next Send call through.
    /// </summary>
    private RequestBase _request;

    /// <summary>
    /// Each Send call that uses one of these slots overwrites it, so _callback belongs to whichever
    /// Action&lt;bool&gt; request was started last. None of them is cleared after use.
    /// </summary>
    private Action<bool> _callback;
    private Action<string> _callbackWithString;
    private Action<string[]> _callbackWithStringArray;

    /// <summary>
    /// Registration stores its success and failure callbacks here; authorization uses _callback and
    /// _callbackFaild instead.
    /// </summary>
    private Action<string, int> _callbackIfRegister;
    private Action _callbackIfRegisterFaild;
    private Action<string> _callbackFaild;
    /// <summary>
    /// Only the ads check sets and invokes this slot.
    /// </summary>
    private Action<bool> adsCallback;

    /// <summary>
    /// Each reader is constructed with the next one as its argument, with GetAccountDsr innermost.
    /// The outermost reader is handed to the base class together with a fresh AccountData and the
    /// web controller.
    /// </summary>
    public AccountDAO(IWebController webController)
        : base(new AccountData(),
               webController,
               new ShopItemsDsr(
                   new ExchangeDsr(
                       new OauthLoginDsr(
                           new AuthorizationDsr(
                               new RegistrationDsr(
                                   new GetAccountDsr())))))
        ) {}

    /// <summary>
    /// Sends the given fields as they are; nothing is checked here, for example the password
    /// against its confirmation.
    /// </summary>
    public void SendRegisterQuery(string nickname,
                                  string login,
                                  string pass,
                                  string confirmPass,
                                  string uid,
                                  string appsFlyerJsonConversionData,
                                  string googleAccount,

                                  Action<string,int> callbackIfRegister = null,
                                  Action callbackIfRegisterFaild = null)
    {
        // If another request is pending, the call returns without sending, and neither callback is
        // stored or ever called for this attempt.
        if (_request == null)
        {
            _request = new RegistrationRequest
                       {
                           Parameters =
                               new RegistrationRequestParams
                               {
                                   Nickname = nickname,
                                   Login = login,
                                   Password = pass,
                                   ConfirmPassword = confirmPass,
                                   UID = uid,
                                   AppsFlyerJsonConversionData = appsFlyerJsonConversionData,
                                   GoogleAccount = googleAccount
                               }
                       };

            _callbackIfRegister = callbackIfRegister;
            _callbackIfRegisterFaild = callbackIfRegisterFaild;
            SendRequest(_request, OnRegisterCompletedHandler);
        }
    }

    /// <summary>
    /// On success the result is read into Data before the callback runs, so the callback already
    /// sees the updated account.
    /// </summary>
    private void OnRegisterCompletedHandler()
    {
        if (_request.Response.Ok)
        {
            var results = ((RegistrationResponse)(_request.Response)).Result;

            Read(results);

            // The slot is cleared before any callback, so a callback may start the next request
            // straight away; the other handlers keep the same order.
            _request = null;

            if (_callbackIfRegister != null)
            {
                // Convert.ToInt16 narrows RefTimeLife to a short, which then widens to the int
                // parameter. A value such as 40000 is outside the short range and makes Convert
                // throw OverflowException, after _request has already been cleared.
                _callbackIfRegister(results.NeedConfirmByMail, System.Convert.ToInt16(results.RefTimeLife));
            }
        }
        else
        {
            _request = null;

            if (_callbackIfRegisterFaild != null)
            {
                _callbackIfRegisterFaild();
            }
        }
    }

    /// <summary>
    /// Logs in with credentials and device data. On success callback receives true; on failure
    /// callbackFaild receives the server's error message instead, so this handler never calls
    /// callback with false.
    /// </summary>
    public void SendAuthorizeQuery(string clientId,
                                   string login,
                                   string nickname,
                                   string pass,
                                   string uid,
                                   string appsFlyerJsonConversionData,
                                   string googleAccount,
                                   string referral,
                                   Action<bool> callback = null,
                                   Action<string> callbackFaild = null
                                   )
    {
        if (_request == null)
        {
            _request = new AuthorizationRequest
                       {
                           Parameters = new AuthorizationRequestParams
                                        {
                                            ClientID = clientId,
                                            Login = login,
                                            Nickname = nickname,
                                            Password = pass,
                                            AppsFlyerJsonConversionData = appsFlyerJsonConversionData,
                                            Uid = uid,
                                            GoogleAccount = googleAccount,
                                            Referral = referral
                                        }
                       };

            _callback = callback;
            _callbackFaild = callbackFaild;

            SendRequest(_request, OnAuthorizationCompletedHandler);
        }
    }

    /// <summary>
    /// Data is updated from the reply only on the success branch.
    /// </summary>
    private void OnAuthorizationCompletedHandler()
    {
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (AuthorizationResponse)(_request.Response);
            var results = response.Result;
            Read(results);

            _request = null;

            if (_callback != null)
            {
                _callback(ok);
            }
        }
        else
        {
            // The request is kept in a local because _request is cleared first, and the error
            // message is read from that local copy afterwards.
            var failedRequest = _request;

            _request = null;
            if (_callbackFaild != null)
            {
                _callbackFaild(failedRequest.Response.Error.Message);
            }
        }
    }

    public void SendGetAccountDataQuery(Action<bool> callback)
    {
        // Sends only if an identity is already known and no request is pending; otherwise the
        // callback is never called.
        if (!string.IsNullOrEmpty(IDENTITY) && _request == null)
        {
            _request = new GetAccountRequest
                       {
                           Parameters = new AccountRequestParams
                                        {
                                            Identity = IDENTITY
                                        }
                       };

            _callback = callback;

            SendRequest(_request, OnGetAccountDataCompletedHandler);
        }
    }

    /// <summary>
    /// Uses the same guard as the account query: a known identity and no pending request.
    /// </summary>
    public void SendGetShopItemsQuery(Action<bool> callback)
    {
        if (!string.IsNullOrEmpty(IDENTITY) && _request == null)
        {

            _request = new GetShopItemsRequest
            {
                Parameters = new GetShopItemsRequestParams
                {
                    Identity = IDENTITY
                }
            };

            _callback = callback;

            SendRequest(_request, OnGetShopItemsCompletedHandler);
        }
    }
    
    private void OnGetShopItemsCompletedHandler()
    {
        DebugManager.Log("OnGetShopItemsCompletedHandler _request = " + _request);
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (GetShopItemsResponse)(_request.Response);
            var results = response.Result;
            Read(results);

            _request = null;
        }
        else
        {
            _request = null;
            
        }
        
        // Reached on both success and failure, so the callback must check its argument; on false,
        // Read was not called for this reply.
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Reads the account result into Data on success and passes the success flag to the callback on
    /// both outcomes.
    /// </summary>
    private void OnGetAccountDataCompletedHandler()
    {
        DebugManager.Log("OnGetAccountDataCompletedHandler _request = " + _request);
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (GetAccountResponse)(_request.Response);
            var results = response.Result;
            Read(results);

            _request = null;
        }
        else
        {
            _request = null;
            
        }
        
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Needs no identity, so it can run before any other login. The platform is sent as its enum
    /// member name through ToString.
    /// </summary>
    public void SendOauthLoginQuery(string token,
                                    string userId,
                                    string uid,
                                    SocialPlatformType socialPlatformType,
                                    string appsFlyerJsonConversionData,
                                    Action<bool> callback = null)
    {
        if (_request == null)
        {
            _request = new OauthLoginRequest
                       {
                           Parameters = new OauthLoginRequestParams
                                        {
                                            Token = token,
                                            SocialPlatformType = socialPlatformType.ToString(),
                                            Id = userId,
                                            Uid = uid,
                                            AppsFlyerJsonConversionData = appsFlyerJsonConversionData
                                        }
                       };

            _callback = callback;

            SendRequest(_request, OnOauthLoginCompletedHandler);
        }
    }

    /// <summary>
    /// Data is updated only on success, but the callback receives the flag on both outcomes.
    /// </summary>
    private void OnOauthLoginCompletedHandler()
    {
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (OauthLoginResponse)(_request.Response);
            var results = response.Result;
            Read(results);

            _request = null;
        }
        else
        {
            _request = null;
            
            
        }
        
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Unlike the account and shop queries, this only checks that no request is pending; IDENTITY
    /// is sent as it is.
    /// </summary>
    public void SendUpdateAccountQuery(string nickname, Action<bool> callback = null)
    {
        if (_request == null)
        {
            _request = new UpdateAccountRequest
                       {
                           Parameters = new UpdateAccountParams
                                        {
                                            Identity = IDENTITY,
                                            Nickname = nickname
                                        }
                       };

            _callback = callback;

            SendRequest(_request, OnUpdateAccountCompletedHandler);
        }
    }

    private void OnUpdateAccountCompletedHandler()
    {
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (UpdateAccountResponse)(_request.Response);
            var results = response.Result;
            Read(results);
            _request = null;
        }
        else
        {
            _request = null;
            
            
        }
        
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Sends the silver amount for the current identity; changes from the reply reach Data only
    /// when the server reports success.
    /// </summary>
    public void SendExchangeQuery(int silver, Action<bool> callback = null)
    {
        if (_request == null)
        {
            _request = new ExchangeRequest
                       {
                           Parameters = new ExchangeRequestParams
                                        {
                                            Identity = IDENTITY,
                                            Silver = silver
                                        }
                       };

            _callback = callback;

            SendRequest(_request, OnExchangeHandler);
        }
    }

    private void OnExchangeHandler()
    {
        var ok = _request.Response.Ok;
        if (ok)
        {
            var response = (ExchangeResponse)(_request.Response);
            var results = response.Result;
            Read(results);
            _request = null;
        }
        else
        {
            _request = null;
            
            
        }
        
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Sends an application id for the current identity; only the success flag comes back.
    /// </summary>
    public void SendRegistrationIdReceivedQuery(string applicationId, Action<bool> callback = null)
    {
        if (_request == null)
        {
            _request = new RegistrationIdReceivedRequest
                       {
                           Parameters = new RegistrationIdReceivedParams
                                        {
                                            Identity = IDENTITY,
                                            ApplicationId = applicationId
                                        }
                       };

            _callback = callback;

            SendRequest(_request, OnRegistrationIdReceivedCompletedHandler);
        }
    }

    /// <summary>
    /// No result is read here, so this reply leaves Data unchanged.
    /// </summary>
    private void OnRegistrationIdReceivedCompletedHandler()
    {
        var ok = _request.Response.Ok;
        _request = null;
        
        if (_callback != null)
        {
            _callback(ok);
        }
    }

    /// <summary>
    /// Takes the identity from Data.Identity rather than IDENTITY. On success the callback gets the
    /// bought item's id from the reply; on failure it is not called at all, so a caller waiting on
    /// it gets no signal.
    /// </summary>
    public void SendBuyShopItemQuery(string shopItemId,
                                     PurchaseTypeEnum purchaseType,
                                     Action<string> callback)
    {
        if (_request == null)
        {
            _request = new BuyShopItemRequest()
            {
                Parameters = new BuyShopItemRequestParams
                {
                    Identity = this.Data.Identity,
                    ShopItemId = shopItemId,
                    PurchaseType = purchaseType.ToString(),
                }
            };
            
            _callbackWithString = callback;
            SendRequest(_request, OnBuyShopItemCompletedHandler);
        }
    }

    private void OnBuyShopItemCompletedHandler()
    {
        var ok = _request.Response.Ok;
        if (ok) 
        {
            BuyShopItemResults results = ((BuyShopItemResponse)(_request.Response)).Result;
            Read(results);
            _request = null;

            if (_callbackWithString != null)
            {
                _callbackWithString(results.ShopItemId);
            }
        }
        else
        {
            // Only logged here; _callbackWithString stays stored but is not invoked.
            DebugManager.Log("OnBuyShopItemCompletedHandler failed: " + _request);
            _request = null;
        }
    }

    /// <summary>
    /// Sends a single-player reward of silver and weapons. It shares _callbackWithString with the
    /// purchase and weapon requests.
    /// </summary>
    public void SendPvERewardQuery(int silver,
                                     com.VelteRel.Account.Web.SinglePlay.WeaponBag[] weapons,
                                     Action<string> callback)
    {
        if (_request == null)
        {
            _request = new com.VelteRel.Account.Web.SinglePlay.SetRewardRequest()
            {
                Parameters = new com.VelteRel.Account.Web.SinglePlay.RewardRequestParams
                {
                    Identity = this.Data.Identity,
                    Award = silver,
                    Weapons = weapons
                 
                }
            };
            
            _callbackWithString = callback;
            SendRequest(_request, OnPvERewardCompletedHandler);
        }
    }
    
    /// <summary>
    /// Failures are only logged and the callback is skipped.
    /// </summary>
    private void OnPvERewardCompletedHandler()
    {
        var ok = _request.Response.Ok;
        if (ok)
        {

            Web.SinglePlay.GetRewardResult results = ((Web.SinglePlay.GetRewardResponse)(_request.Response)).Result;
            Read(results);
            _request = null;

            if (_callbackWithString != null)
            {
                // The callback receives an empty string rather than a value from the reply.
                _callbackWithString(string.Empty);
            }
        }
        else
        {
            DebugManager.Log("OnBuyShopItemCompletedHandler failed: " + _request);
            _request = null;
        }
    }

    /// <summary>
    /// Sends the full list of equipped item ids for the identity in Data.
    /// </summary>
    public void ChangeEquippedItemsRequest(string[] equippedItems,
                                           Action<string[]> callback)
    {
        if (_request == null)
        {
            _request = new ChangeEquippedItemsRequest()
                       {
                           Parameters = new ChangeEquippedItemsRequestParams
                                        {
                                            Identity = this.Data.Identity,
                                            EquippedItems = equippedItems
                                        }
                       };
            
            _callbackWithStringArray = callback;
            SendRequest(_request, OnChangeEquippedItemsHandler);
        }
    }
    
    private void OnChangeEquippedItemsHandler()
    {
        var ok = _request.Response.Ok;
        if (ok) 
        {
            ChangeEquippedItemsResults results = ((ChangeEquippedItemsResponse)(_request.Response)).Result;
            Read(results);
            _request = null;

            if (_callbackWithStringArray != null)
            {
                // The callback receives the list from the reply, not the array passed in, and Data
                // has already been updated from it.
                _callbackWithStringArray(results.EquippedItems);
            }
        }
        else
        {
            DebugManager.Log("OnChangeEquippedItemsHandler failed: " + _request);
            _request = null;
        }
    }

    /// <summary>
    /// Sends the chosen weapon id; on success the callback receives the weapon named in the reply.
    /// </summary>
    public void ChangeWeaponRequest(string equippedWeapon,
                                           Action<string> callback)
    {
        if (_request == null)
        {
            _request = new ChangeWeaponRequest()
                       {
                           Parameters = new ChangeWeaponRequestParams
                                        {
                                            Identity = this.Data.Identity,
                                            Weapon = equippedWeapon
                                        }
                       };
            
            _callbackWithString = callback;
            SendRequest(_request, OnChangeWeaponHandler);
        }
    }
    
    /// <summary>
    /// As with the other item handlers, a failure is only logged and the callback is not called.
    /// </summary>
    private void OnChangeWeaponHandler()
    {
        var ok = _request.Response.Ok;
        if (ok) 
        {
            ChangeWeaponResults results = ((ChangeWeaponResponse)(_request.Response)).Result;
            Read(results);
            _request = null;

            if (_callbackWithString != null)
            {
                _callbackWithString(results.weapon);
            }
        }
        else
        {
            DebugManager.Log("OnChangeWeaponHandler failed: " + _request);
            _request = null;
        }
    }
    
    // Проверка просмотра видео
    public void SendCheckAds(Action<bool> callback, string platformCode)
    {
        // Requires a known identity and no pending request; platformCode goes to the server
        // unchanged.
        if (!string.IsNullOrEmpty(IDENTITY) && _request == null)
        {
            
            _request = new Web.Ads.AdsRequest()
            {
                Parameters = new Web.Ads.AdsRequestParams
                {
                    Identity = IDENTITY,
                    PlatformCode = platformCode
                }
            };
            
            // Stored in its own field, so starting an ads check leaves _callback untouched.
            adsCallback = callback;
            
            SendRequest(_request, OnChechAdsCompletedHandler);
        }
    }
    
    // callback after checking 
    private void OnChechAdsCompletedHandler()
    {
        DebugManager.Log("OnChechAdsCompletedHandler _request = " + _request);
        // No result is read into Data; the callback only learns whether the server reported
        // success.
        var ok = _request.Response.Ok;
        _request = null;
        
        if (adsCallback != null)
        {
            adsCallback(ok);
        }
    }
}
}
