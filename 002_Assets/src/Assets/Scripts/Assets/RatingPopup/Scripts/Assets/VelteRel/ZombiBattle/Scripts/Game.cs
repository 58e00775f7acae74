/*
 * Keeps one persistent Game component that builds every server-backed model in Awake over the
 * shared UnityWebController.WebController and exposes them through static fields. Awake also
 * starts the mobile-only social and attribution SDKs and installs the error handler chain.
 * LoadAccountData starts a callback chain: account data, shop items, bets, duel settings, game
 * list, exchange rate, friendship list and product catalog. After the catalog it starts
 * notifications and calls the stored completion callback. The balance checks compare account
 * currency with a price and, when it falls short, open a dialog or message through MainScreen.
 */
using System;
using System.Collections;
using com.VelteRel;
using com.VelteRel.Account;
using com.VelteRel.Account.Data;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using com.VelteRel.Error.Handler.BaseHandlers;
using com.VelteRel.Debug;
using Assets.VelteRel.ZombiBattle.Scripts.ErrorHandler;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;
using com.VelteRel.Rating;
using TapjoyUnity;
using Object = UnityEngine.Object;

public class Game : MonoBehaviour
{

    public GameObject TapJoy;

    public Game()
    {
    }


    public static string AppsFlyerJsonConversionData { get; private set; }
    public static bool isPveGame = false;

    /// <summary>
    /// AppsFlyer calls this method by name from loadConversionData, so renaming it stops the
    /// conversion JSON from being stored.
    /// </summary>
    public void AppsFlyerConversionDataCallback(string json)
    {
        AppsFlyerJsonConversionData = json;
    }

    /// <summary>
    /// Set in Awake, and read by OnProductListReceived to subscribe the instance-level auth failure
    /// handler, so Awake must run before the loading chain completes.
    /// </summary>
    public static Game Instance { get; private set; }

    private void Awake()
    {
        // When a second Game wakes up, the earlier Game component is destroyed and the newer one
        // becomes Instance.
        if (Instance != null)
        {
            Destroy(Instance);
            Debug.LogError("There are two Game instances in the game. Should not be happening.");
        }

        Instance = this;
        TapJoy.SetActive(false);

        DebugManager.SetDebuger(new UDebuger());

        // -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the game runs.
        Screen.sleepTimeout = -1;

        TutorialConfigParser.Parse();
        gameObject.AddComponent<CommonAnalyticsHelper>();
        gameObject.AddComponent<CommonAdvertsHelper>();

        FacebookInitilize();
        VkontakteInitialize();
        AppsFlyerInitialize();

        // Every model shares the same web controller, and Update uses Matching and Notifications
        // each frame, so these must exist before the first Update.
        Account = new Account(UnityWebController.WebController);
        Matching = new com.VelteRel.Matching.Matching(UnityWebController.WebController);
        Configurations = new com.VelteRel.Configuration.Configurations(UnityWebController.WebController);
        Friends = new com.VelteRel.Friends.Friends(UnityWebController.WebController);
        Duels = new com.VelteRel.Duels.Duels(UnityWebController.WebController);
        Arena = new com.VelteRel.Arena.Arena(UnityWebController.WebController);
        Notifications = new com.VelteRel.Notification.Notifications(30 * 3, UnityWebController.WebController);
        Purchase = new PurchaseModel(new AndroidPurchasePrime(), new BufferingTransactions(),
            new PurchaseDAO(UnityWebController.WebController), "google");
        Rating = new com.VelteRel.Rating.Rating(UnityWebController.WebController);
        // The dispatcher takes both Notifications and Matching's bidding state, so it is built
        // only after both models exist.
        new NotificationDispatcher(Notifications, Matching.Data.BiddingState);
        WebPingHelper = gameObject.AddComponent<WebPing>();
        WebPingHelper.Init();

        PlayerLocalDate = new PlayerLocalDate();

        Friends.Data.GetFriends(com.VelteRel.Friends.Data.FriendState.pending);
        Duels.Data.GetDuels(com.VelteRel.Duels.Data.DuelState.pending);

        // Each wrapper takes the previous handler as its child, so EHCore is innermost,
        // ClientErrorHandler sits directly above it, and ArenaErrorHandler is the outermost
        // handler given to ErrorsManager.
        IErrorHandler errorHandler = new EHCore();
        errorHandler = new ClientErrorHandler(errorHandler);
        errorHandler = new RegistrationErrorHandler(errorHandler);
        errorHandler = new FriendsErrorHandler(errorHandler);
        errorHandler = new DuelsErrorHandler(errorHandler);
        errorHandler = new AuthorizationErrorHandler(errorHandler);
        errorHandler = new ArenaErrorHandler(errorHandler);
        ErrorsManager.SetErrorHandler(errorHandler);
        ErrorsManager.OnErrorEvent += OnErrorEventHandler;
        BannersPreload = gameObject.AddComponent<BannersPreload>();
        CommonAdvertsHelper.UnityAdsInitilize();


        // Keeps this object, and with it the static models, alive across the scene reloads that
        // the error paths trigger.
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        MainScreen.SendAdjustEvent("9yaprw");
    }

    public static void GetArenaParameters()
    {
        Arena.GetParameters();
    }

    public void ArenaCreate(int betId, int weaponGroupId, int hp)
    {
        Arena.CreateNew(weaponGroupId, betId, hp);
        UnityEngine.Debug.Log("TestArenaCreate");
    }

    public void GetArenaLists(string currency)
    {
        Arena.GetList(currency);
    }

    public static GameState State;
    public static Account Account;
    public static com.VelteRel.Arena.Arena Arena;
    public static PlayerLocalDate PlayerLocalDate;
    public static com.VelteRel.Matching.Matching Matching;
    public static com.VelteRel.Configuration.Configurations Configurations;
    public static com.VelteRel.Friends.Friends Friends;
    public static com.VelteRel.Duels.Duels Duels;
    public static com.VelteRel.Notification.Notifications Notifications;
    public static PurchaseModel Purchase;
    public static com.VelteRel.Rating.Rating Rating;
    public static WebPing WebPingHelper;
    public static BannersPreload BannersPreload;
    public const string GameId = "666";
    private const string AppsFlyerKey = "YOUR_APPSFLYER_DEV_KEY";
    private const string AppId = "YOUR_APP_ID";

    public static bool FlagOpenExchange = false;

    public static bool FlagOpenGetCaps = false;




    /// <summary>
    /// Used with integer division in CheckMoney, so an odd caps count loses its remainder.
    /// </summary>
    public const int CapsToGoldRatio = 2;

    /// <summary>
    /// Runs only on mobile, and any exception is logged so Awake still goes on to the other
    /// initializations.
    /// </summary>
    private static void VkontakteInitialize()
    {
        if (!Application.isMobilePlatform)
        {
            return;
        }
        try
        {
            SocialManager.sharedInstance.InitSocialByIndex(SocialIndex.VKontakte);
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.VKontakte).Init();
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.VKontakte).OnInit += result => { };
        }
        catch (Exception e)
        {
            Debug.LogError("Vkontakte initialization failed: " + e);
        }
    }

    private static void FacebookInitilize()
    {
        if (!Application.isMobilePlatform)
        {
            return;
        }

        try
        {
            SocialManager.sharedInstance.InitSocialByIndex(SocialIndex.S_Facebook);
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Init();
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnInit += obj => { };
        }
        catch (Exception e)
        {
            Debug.LogError("Facebook initialization failed: " + e);
        }
    }

    /// <summary>
    /// Instance method because loadConversionData needs this GameObject's name to route the
    /// callback back to it.
    /// </summary>
    private void AppsFlyerInitialize()
    {
        if (!Application.isMobilePlatform)
        {
            return;
        }

        try
        {
            AppsFlyer.setAppsFlyerKey(AppsFlyerKey);
            AppsFlyer.setAppID(AppId);
            AppsFlyer.trackAppLaunch();
            // Passes the GameObject name together with the exact callback method name, and both
            // must match for the data to arrive.
            AppsFlyer.loadConversionData(name, "AppsFlyerConversionDataCallback");
        }
        catch (Exception e)
        {
            Debug.LogError("AppsFlyer initialization failed: " + e);
        }
    }

    /// <summary>
    /// Removes itself first so it runs once per subscription. It then resets notifications, hides
    /// the menu and windows, and shows the bad-ping message whose OK reloads scene 1.
    /// </summary>
    private void OnAuthenticationFailureHandler()
    {
        Notifications.OnAuthenticationFailure -= OnAuthenticationFailureHandler;

        Notifications.Reset();
        var mainScreen = Object.FindObjectOfType<MainScreen>();
        if (mainScreen)
        {
            mainScreen.ShowMenu(false);
        }

        WindowsManager.HideAllWindows();
        DialogManager.ShowDialog(new WindowMessageArg(
            LocalizationManager.Text("WindowMessage.Label Message.Message.BadPing"))
                                 {
                                     ActionOk = () => Application.LoadLevel(1)
                                 });
    }

    /// <summary>
    /// Every error is logged, but a dialog appears only when both Code and Message differ from
    /// string.Empty. The dialog text comes from the localization key "ServerError." plus the code,
    /// and OK runs args.Action when one is given.
    /// </summary>
    private void OnErrorEventHandler(object sender, ErrorEventArgs args)
    {
        Debug.Log(args.Message + " " + args.Code);
        // A null Code or Message is not equal to string.Empty, so it passes this check.
        if (args.Code != string.Empty && args.Message != string.Empty)
        {
            DialogManager.ShowDialog(
                new WindowMessageArg(LocalizationManager.Text("ServerError." + args.Code))
                {
                    ActionOk = () =>
                               {
                                   if (args.Action != null)
                                   {
                                       args.Action();
                                   }
                               }
                });
        }
    }

    /// <summary>
    /// Advances the extrapolated values of both models by the frame time.
    /// </summary>
    private void Update()
    {
        Matching.UpdateValueExtrapolator(Time.deltaTime);
        Notifications.UpdateValueExtrapolator(Time.deltaTime);
    }

    /// <summary>
    /// Returns false and shows feedback when the account cannot cover the bet. Unknown currency
    /// types are logged and also return false.
    /// </summary>
    public static bool CheckMoney(int bet, CurrencyType currencyType, bool checkCaps = false,
        bool hideAllWindows = true,
        bool showMenuIfNo = true)
    {
        switch (currencyType)
        {
            case CurrencyType.gold:

                // With checkCaps true, caps are converted to gold first. Caps 9 with bet 5 gives
                // 9/2 = 4 < 5, so Real is checked; caps 10 gives 5, which passes without touching
                // Real. With checkCaps false, Real is always checked.
                if (Account.Data.Caps / CapsToGoldRatio < bet || !checkCaps)
                {
                    if (Account.Data.Real < bet)
                    {
                        var mainScreen = Object.FindObjectOfType<MainScreen>();
                        // The Yes action leads to BuyGold when caps were considered and to
                        // OpenShop otherwise. Without a MainScreen the action is null, ShowDialog
                        // shows nothing, and false is still returned.
                        if (checkCaps)
                        {
                            ShowDialog(
                                mainScreen ? mainScreen.BuyGold : (Action)null,
                                null,
                                mainScreen,
                                LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold"),
                                hideAllWindows,
                                showMenuIfNo);
                        }
                        else
                        {
                            ShowDialog(
                                mainScreen ? mainScreen.OpenShop : (Action)null,
                                null,
                                mainScreen,
                                LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold"),
                                hideAllWindows,
                                showMenuIfNo);
                        }


                        return false;
                    }
                }

                break;
            case CurrencyType.silver:
                if (Account.Data.Coins < bet)
                {
                    var mainScreen = Object.FindObjectOfType<MainScreen>();
                    ShowMessage(mainScreen, LocalizationManager.Text("WindowMessage.Label Message.Message.NoSilver"),
                        hideAllWindows);

                    return false;
                }

                break;
            default:
                Debug.LogError("Trying to check for unknown currency: " + currencyType);
                return false;
        }

        return true;
    }

    /// <summary>
    /// Checks gold against Real only, with caps ignored. On a shortfall, Yes opens the R shop and
    /// No returns to customization. Because showMenuIfNo is false, No does not re-show the menu.
    /// </summary>
    public static bool CheckIfEnoughGoldForCustomization(int price, CurrencyType currencyType,
        bool hideAllWindows = true)
    {


        switch (currencyType)
        {
            case CurrencyType.gold:
                if (Account.Data.Real < price)
                {
                    var mainScreen = Object.FindObjectOfType<MainScreen>();
                    var message =
                        LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold");
                    ShowDialog(mainScreen.OpenRShop, mainScreen.OpenCustomization, mainScreen, message,
                        hideAllWindows, false);

                    return false;
                }

                break;
            case CurrencyType.silver:
                if (Account.Data.Coins < price)
                {
                    var mainScreen = Object.FindObjectOfType<MainScreen>();
                    ShowMessage(mainScreen, LocalizationManager.Text("WindowMessage.Label Message.Message.NoSilver"),
                        hideAllWindows);

                    return false;
                }

                break;
            default:
                Debug.LogError("Trying to check for unknown currency: " + currencyType);
                return false;
        }

        return true;
    }

    /// <summary>
    /// No-op passed as the No action where declining should only close the dialog.
    /// </summary>
    public static void NullVoid()
    {

    }

    /// <summary>
    /// Same check as the customization variant, except that No runs NullVoid, so declining just
    /// closes the dialog.
    /// </summary>
    public static bool CheckIfEnoughGoldForCustomizationWeapon(int price, CurrencyType currencyType,
        bool hideAllWindows = true)
    {


        switch (currencyType)
        {
            case CurrencyType.gold:
                if (Account.Data.Real < price)
                {
                    var mainScreen = Object.FindObjectOfType<MainScreen>();
                    var message =
                        LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold");
                    ShowDialog(mainScreen.OpenRShop, NullVoid, mainScreen, message, hideAllWindows, false);

                    return false;
                }

                break;
            case CurrencyType.silver:
                if (Account.Data.Coins < price)
                {
                    var mainScreen = Object.FindObjectOfType<MainScreen>();
                    ShowMessage(mainScreen, LocalizationManager.Text("WindowMessage.Label Message.Message.NoSilver"),
                        hideAllWindows);

                    return false;
                }

                break;
            default:
                Debug.LogError("Trying to check for unknown currency: " + currencyType);
                return false;
        }

        return true;
    }

    /// <summary>
    /// Finds the current MainScreen, and shows nothing when none is in the scene.
    /// </summary>
    public static void ShowSimpleMessageWindow(string message, bool hideAllWindows = true)
    {
        var mainScreen = Object.FindObjectOfType<MainScreen>();
        ShowMessage(mainScreen, message, hideAllWindows);
    }

    /// <summary>
    /// Does nothing when mainScreen is missing. Yes always re-shows the menu before running
    /// onYesAction, while No re-shows it only when showMenuIfNo is true. Null actions are skipped.
    /// </summary>
    public static void ShowDialog(Action onYesAction, Action onNoAction, MainScreen mainScreen, string message,
        bool hideAllWindows = true, bool showMenuIfNo = true)
    {
        if (!mainScreen)
        {
            return;
        }

        if (hideAllWindows)
        {
            WindowsManager.HideAllWindows();
        }

        DialogManager.ShowDialog(new WindowDialogArg(message, Dialog.other, mainScreen)
                                 {
                                     ActionYes = () =>
                                                 {
                                                     mainScreen.ShowMenu(true);
                                                     if (onYesAction != null)
                                                     {
                                                         onYesAction();
                                                     }
                                                 },
                                     ActionNo = () =>
                                                {
                                                     if (showMenuIfNo)
                                                     {
                                                         mainScreen.ShowMenu(true);
                                                     }

                                                     if (onNoAction != null)
                                                     {
                                                         onNoAction();
                                                     }
                                                 }
                                 });
    }

    /// <summary>
    /// Hides the menu and, if asked, all windows, then shows a one-button message whose OK brings
    /// the menu back. Without a MainScreen it shows nothing.
    /// </summary>
    private static void ShowMessage(MainScreen mainScreen, string message, bool hideAllWindows)
    {
        if (mainScreen)
        {
            mainScreen.ShowMenu(false);
            if (hideAllWindows)
            {
                WindowsManager.HideAllWindows();
            }

            DialogManager.ShowDialog(new WindowMessageArg(message)
                                     {
                                         ActionOk = () => { mainScreen.ShowMenu(true); }
                                     });
        }
    }

    /// <summary>
    /// Holds the callback of the latest LoadAccountData call, which OnProductListReceived invokes
    /// at the end of the chain.
    /// </summary>
    private static Action _onCompleteLoadAccount;

    /// <summary>
    /// Starts the loading chain by subscribing OnGotDataHandler before requesting account data.
    /// Arena parameters are requested alongside it, not as a step of the chain.
    /// </summary>
    public static void LoadAccountData(Action onCompleteLoadAccount)
    {
        _onCompleteLoadAccount = null;
        _onCompleteLoadAccount = onCompleteLoadAccount;
        Account.OnGotData += OnGotDataHandler;
        Account.GetAccountData();
       GetArenaParameters();
    }

    /// <summary>
    /// Only re-requests account data after the delay, and does not subscribe OnGotDataHandler, so
    /// the loading chain does not restart.
    /// </summary>
    public void GetAccountDataWithDelay(int seconds = 1)
    {
        StartCoroutine(DoGetAccountDataWithDelay(seconds));
    }


    static IEnumerator DoGetAccountDataWithDelay(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        Account.GetAccountData();

    }

    /// <summary>
    /// Parses Account.Data.CurrentTime with DateTime.TryParse. On failure it logs the raw value and
    /// leaves the server time unchanged.
    /// </summary>
    public static void SetServerTime()
    {
        DateTime time;
        if (DateTime.TryParse(Account.Data.CurrentTime, out time))
        {
            ServerTimeUpdater.SetServerDateTime(time);
        }
        else
        {
            Debug.LogError("Can not parse server time of: " + Account.Data.CurrentTime);
        }
    }

    /// <summary>
    /// Each chain handler unsubscribes itself before subscribing the next, so every step runs once
    /// per LoadAccountData. If isOk is false here or in the shop-items step, the chain stops and
    /// the completion callback is never called.
    /// </summary>
    private static void OnGotDataHandler(bool isOk)
    {
        Account.OnGotData -= OnGotDataHandler;
        if (isOk)
        {
            // Passes the account id to the advert, Tapjoy and Fyber SDKs before the shop request,
            // so they are set only after account data loads successfully.
            CommonAdvertsHelper.SetUserId(Account.Data.Id);
            Tapjoy.SetUserID(Account.Data.Id);
            FyberPlugin.Fyber.With("YOUR_FYBER_APP_ID").WithUserId(Account.Data.Id).Start();
            Account.OnGotShopItems += OnGotShopItemsHandler;
            Account.GetShopItems();
        }
    }

    private static void OnGotShopItemsHandler(bool isOk)
    {
        Account.OnGotShopItems -= OnGotShopItemsHandler;
        if (isOk)
        {
            Configurations.OnGotBets += OnGotBetsHandler;
            Configurations.GetBetConfiguration();
        }
    }

    /// <summary>
    /// Unlike the first two steps, this and the later configuration steps receive no success flag
    /// and always continue to the next request.
    /// </summary>
    private static void OnGotBetsHandler()
    {
        Configurations.OnGotBets -= OnGotBetsHandler;
        Configurations.OnGotBetsForDuels += OnGotBetsForDuelsHandler;
        Configurations.GetDuelsSettingsConfiguration();
    }

    private static void OnGotBetsForDuelsHandler()
    {
        Configurations.OnGotBetsForDuels -= OnGotBetsForDuelsHandler;
        Configurations.OnGotGameList += OnGotGameListHandler;
        Configurations.GetGameList();
    }

    private static void OnGotGameListHandler()
    {
        Configurations.OnGotGameList -= OnGotGameListHandler;
        Configurations.OnGotExchangeRate += OnGotExchangeRateHandler;
        Configurations.GetExchangeRate();
    }

    private static void OnGotExchangeRateHandler()
    {
        Configurations.OnGotExchangeRate -= OnGotExchangeRateHandler;
        Friends.OnGotFriendshipList += OnOnGotFriendshipListHandler;
        Friends.GetFriendshipList();
    }

    private static void OnOnGotFriendshipListHandler()
    {
        Friends.OnGotFriendshipList -= OnOnGotFriendshipListHandler;
        Purchase.OnProductListReceived += OnProductListReceived;
        Purchase.LoadCatalog();
    }

    /// <summary>
    /// Last step of the chain. It arms the authentication failure handler, starts notifications,
    /// and then calls the stored completion callback if one was given.
    /// </summary>
    private static void OnProductListReceived()
    {
        Purchase.OnProductListReceived -= OnProductListReceived;
        Notifications.OnAuthenticationFailure += Instance.OnAuthenticationFailureHandler;
        Notifications.Send();
        if (_onCompleteLoadAccount != null)
        {
            _onCompleteLoadAccount();
        }
    }
}
