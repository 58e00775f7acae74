/*
 * Exposes account operations as fire-and-forget calls. Each public request method hands its
 * arguments to an AccountDAO query, together with a lambda that forwards the DAO's result to one
 * of the events below. Callers subscribe first and then call the method, because results arrive
 * only through those events (or, for CheckAds, through the caller's own callback). Account state
 * is shared through the Data property, which prefers a locally assigned AccountData and otherwise
 * reads the DAO's. The authorization and OAuth callbacks raise their events with
 * Data.IsRequiredNickname, so the value reported is whatever Data holds when the callback runs.
 */
namespace com.VelteRel.Account
{
using System;
using JetBrains.Annotations;

using com.VelteRel.Account.Data;
using com.VelteRel.Web;
using Web;
using Web.CustomizationShop;


public class Account : ModelBase
{

    /// <summary>
    /// Explicit accessors combine handlers into the private delegate fields below. The same handler
    /// added twice runs twice, and one removal takes out only one copy.
    /// </summary>
    public event Action<string> OnBuyShopItems
    {
        add { _onBuyShopItems += value; }
        remove { _onBuyShopItems -= value; }
    }

    public event Action<string[]> OnChangeEquippedItems
    {
        add { _onChangeEquippedItems += value; }
        remove { _onChangeEquippedItems -= value; }
    }

    public event Action<string> OnChangeWeapon
    {
        add { _onChangeWeapon += value; }
        remove { _onChangeWeapon -= value; }
    }

    public event Action<string,int> OnRegistred
    {
        add { _onRegistred += value; }
        remove { _onRegistred -= value; }
    }

    /// <summary>
    /// Carries no details: subscribers learn only that registration failed.
    /// </summary>
    public event Action OnRegistreFaild
    {
        add { _onRegistreFaild += value; }
        remove { _onRegistreFaild -= value; }
    }

    /// <summary>
    /// The bool is Data.IsRequiredNickname, not a success flag. Failures come through
    /// OnAuthorizedFaild with an error string instead.
    /// </summary>
    public event Action<bool> OnAuthorized
    {
        add { _onAuthorized += value; }
        remove { _onAuthorized -= value; }
    }

    public event Action<string> OnAuthorizedFaild
    {
        add { _onAuthorizedFaild += value; }
        remove { _onAuthorizedFaild -= value; }
    }

    public event Action<bool> OnGotData
    {
        add { _onGotData += value; }
        remove { _onGotData -= value; }
    }

    public event Action<bool> OnGotShopItems
    {
        add { _onGotShopItems += value; }
        remove { _onGotShopItems -= value; }
    }

    /// <summary>
    /// Like OnAuthorized, this reports Data.IsRequiredNickname rather than the DAO's own flag.
    /// </summary>
    public event Action<bool> OnOauthLogin
    {
        add { _onOauthLogin += value; }
        remove { _onOauthLogin -= value; }
    }

    public event Action<bool> OnUpdateAccount
    {
        add { _onUpdateAccount += value; }
        remove { _onUpdateAccount -= value; }
    }

    public event Action<bool> OnExchange
    {
        add { _onExchange += value; }
        remove { _onExchange -= value; }
    }

    public event Action<bool> OnRegistrationIdReceived
    {
        add { _onRegistrationIdReceived += value; }
        remove { _onRegistrationIdReceived -= value; }
    }

    public event Action<bool> OnAdsCheck
    {
        add { _onAdsCheck += value; }
        remove { _onAdsCheck -= value; }
    }

    /// <summary>
    /// Hard cast of the base DAO. It throws InvalidCastException if base.Dao holds another type,
    /// and yields null if base.Dao is null, in which case every request method fails with
    /// NullReferenceException.
    /// </summary>
    protected new AccountDAO Dao
    {
        get
        {
            return ((AccountDAO)(base.Dao));
        }
    }

    /// <summary>
    /// Hides the base Data with the narrower AccountData type. For example, after Data = someData,
    /// reads return someData; after Data = null, reads fall back to Dao.Data again.
    /// </summary>
    public new AccountData Data
    {
        get { return _Data != null ? _Data : Dao.Data; }
        set { _Data = value; }
    }

    private Action<string> _onBuyShopItems;
    private Action<string[]> _onChangeEquippedItems;
    private Action<string> _onChangeWeapon;

    private Action<string, int> _onRegistred;
    private Action _onRegistreFaild;
    private Action<bool> _onAuthorized;
    private Action<string> _onAuthorizedFaild;
    private Action<bool> _onGotData;
    private Action<bool> _onGotShopItems;
    private Action<bool> _onOauthLogin;
    private Action<bool> _onUpdateAccount;
    private Action<bool> _onExchange;
    private Action<bool> _onRegistrationIdReceived;
    
    private Action<bool> _onAdsCheck;
    
    /// <summary>
    /// Optional override for Data; null means the DAO's data is used.
    /// </summary>
    private AccountData _Data;

    /// <summary>
    /// Builds the AccountDAO from the web controller and hands it to the base; the Dao property
    /// later casts it back.
    /// </summary>
    public Account(IWebController webController)
        : base(new AccountDAO(webController)) {}

    /// <summary>
    /// Supplies no DAO, so Dao, the Data fallback and every request method rely on whatever
    /// base.Dao holds.
    /// </summary>
    public Account()
    {
    }

    /// <summary>
    /// There is no check here that pass equals confirmPass; both go to the DAO unchanged, in this
    /// order.
    /// </summary>
    public void Register(string nickname,
                         string login,
                         string pass,
                         string confirmPass,
                         string UID,
                         string appsFlyerJsonConversionData,
                         string googleAccount)
    {
        // The two lambdas map the DAO's success and failure callbacks onto OnRegistred and
        // OnRegistreFaild.
        Dao.SendRegisterQuery(
                              nickname,
                              login,
                              pass,
                              confirmPass,
                              UID,
                              appsFlyerJsonConversionData,
                              googleAccount,
                              (s, i) => 
                              {
                                  // The null check keeps a result that has no subscriber from
                                  // throwing NullReferenceException; the result is simply dropped.
                                  if (_onRegistred != null)
                                  {                                  
                                      _onRegistred(s, i);
                                  }
                              },
                              () =>
                              {
                                  if (_onRegistreFaild != null)
                                  {
                                      _onRegistreFaild();
                                  }
                              }
                              );
    }

    /// <summary>
    /// referral defaults to null and is passed to the DAO as is.
    /// </summary>
    public void Authorize(string clientid,
                          string login,
                          string nickname,
                          string pass,
                          string UID,
                          string appsFlyerJsonConversionData,
                          string googleAccount,
                          string referral = null)
    {
        Dao.SendAuthorizeQuery(
                               clientid,
                               login,
                               nickname,
                               pass,
                               UID,
                               appsFlyerJsonConversionData,
                               googleAccount,
                               referral,
                               (flag) =>
                               {
                                   // The DAO's flag is discarded; the event gets the nickname
                                   // requirement read from Data at callback time.
                                   if (_onAuthorized != null)
                                   {
                                       _onAuthorized(Data.IsRequiredNickname);
                                   }
                               },
                               (error) =>
                               {
                                   if (_onAuthorizedFaild != null)
                                   {
                                       _onAuthorizedFaild(error);
                                   }
                               });
    }

    public void BuyShopItem(string shopItemId, PurchaseTypeEnum purchaseType)
    {
        Dao.SendBuyShopItemQuery(shopItemId, purchaseType, (itemId) =>
        {
            if (_onBuyShopItems != null)
            {
                _onBuyShopItems(itemId);
            }
        });
    }

    public void SetPvEReward(int silver, com.VelteRel.Account.Web.SinglePlay.WeaponBag[] weapons)
    {
        Dao.SendPvERewardQuery(silver, weapons, (_result) =>
        {
        });
    }


    public void ChangeEquippedItemsRequest(string[] equippedItems)
    {
        // Subscribers receive the array that the DAO callback supplies, not the equippedItems
        // variable itself.
        Dao.ChangeEquippedItemsRequest(equippedItems, (itemsIdArray) =>
        {
            if (_onChangeEquippedItems != null)
            {
                _onChangeEquippedItems(itemsIdArray);
            }
        });
    }

    public void ChangeWeaponRequest(string weapon)
    {
        Dao.ChangeWeaponRequest(weapon, (weaponId) =>
        {
            if (_onChangeWeapon != null)
            {
                _onChangeWeapon(weaponId);
            }
        });
    }

    public void GetAccountData()
    {
        // The bool from the DAO is passed straight to OnGotData.
        Dao.SendGetAccountDataQuery((flag) =>
                                    {
                                        if (_onGotData != null)
                                        {
                                            _onGotData(flag);
                                        }
                                    });
    }

    public void GetShopItems()
    {
        Dao.SendGetShopItemsQuery((flag) =>
        {
            if (_onGotShopItems != null)
            {
                _onGotShopItems(flag);
            }
        });
    }

    /// <summary>
    /// UsedImplicitly tells JetBrains analysis not to flag this method as unused even when it has
    /// no direct reference.
    /// </summary>
    [UsedImplicitly]
    public void OauthLogin(string token,
                           string userId,
                           string uid,
                           SocialPlatformType socialPlatformType,
                           string appsFlyerJsonConversionData)
    {
        Dao.SendOauthLoginQuery(token,
                               userId,
                               uid,
                               socialPlatformType,
                               appsFlyerJsonConversionData,
                               (flag) =>
                               {
                                   if (_onOauthLogin != null)
                                   {
                                       // Reads Data when the callback fires, so Data must already
                                       // hold the login's nickname requirement by then.
                                       _onOauthLogin(Data.IsRequiredNickname);
                                   }
                               });
    }

    [UsedImplicitly]
    public void UpdateAccount(string nickname)
    {
        // The nickname is sent unchanged, and subscribers receive the DAO's bool.
        Dao.SendUpdateAccountQuery(nickname,
                                  (flag) =>
                                  {
                                      if (_onUpdateAccount != null)
                                      {
                                          _onUpdateAccount(flag);
                                      }
                                  });
    }

    [UsedImplicitly]
    public void Exchange(int silver)
    {
        Dao.SendExchangeQuery(silver,
                              (flag) =>
                              {
                                  if (_onExchange != null)
                                  {
                                      _onExchange(flag);
                                  }
                              });
    }

    [UsedImplicitly]
    public void RegistrationIdReceived(string applicationId)
    {
        Dao.SendRegistrationIdReceivedQuery(applicationId,
                                           (flag) =>
                                           {
                                               if (_onRegistrationIdReceived != null)
                                               {
                                                   _onRegistrationIdReceived(flag);
                                               }
                                           });
    }
    
    [UsedImplicitly]
    public void CheckAds(Action<bool> callback, string platformCode)
    {
        // Unlike the other requests, no event is involved here. The caller's callback goes to the
        // DAO directly, so the DAO controls when, or whether, it is called.
        Dao.SendCheckAds(callback, platformCode);
    }
}
}
