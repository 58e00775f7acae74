using System;
using System.Collections;
using System.Collections.Generic;
using com.adjust.sdk;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Dialogs;
using System.Security;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web;

/// <summary>
/// Класс окна главного меню
/// Главное окно которое высвечивает в него загружаются все окна и все скрывается данным классом
/// </summary>
public class MainScreen : HasParameter
{
    /// <summary>
    /// Fractions of screen size for the close bar under the web view; height 0.1 matches the bottom
    /// inset and the bar's top at 0.9.
    /// </summary>
    private const float webButtonWidth = 0.2f;
    private const float webButtonHeight = 0.1f;

    // Наделение класса статусом Одиночка
    // Обеспечивает функционал когда класс может быть создан только один раз и того же самого класса во всем проекте
    // Это позволяет обращаться к переменным внутри него через экземпляр I этого класса
    // Удобно так как нету необходимости возвращаться к экземпляру в инспекторе
    public static MainScreen I;

    public GameObject Menu;

    public const string zombiesUrl = "https://portal.example/users";
    //----------------------------------------------------------------------------------------
    // Ссылка на виджет аватара
    public ZombieHeadIconWidget ZombieHeadIconWidget;

    // Ссылка на виджет показа количества заявок в друзья
    public FriendRequestCountWidget FriendRequestCountWidget;

    // Ссылка на виджет показа количества запросов на дуэль
    public DuelRequestCountWidget DuelRequestCountWidget;

    //Остальные элементы интерфейса которые не имеют виджетного класса
    public UILabel player_name;
    public UILabel coins_count;
    public UILabel gold_count;
    public UITexture player_avatar;

    public PropsBoxWidget PropsBoxWidget;

    public GameObject btn_exchange;
    public UIGrid btn_grid;
    //--------------------------------------------
	
    // Сделано приватным значением во избежании изменения количества выведенных в левом меню запросов на дуэль и в друзья извне
    private int _requestCount;

    //WebView var
    public UniWebView webView;

    //Webview cross button skin
    public GUISkin downWebCloseSkin;

    // HACK: link to exchange guide window
    public WindowExchangeGuide exGuide;

    public GameObject down_menu_panel;
    //----------------------------------------------------------------------------------------
    // Ссылка на класс таймера дуэли
    public NextDuelTimeUpdater nextDuelTimeUpdater;

    public bool isWebViewShow = false;

    public IMainScreenArg Parameter
    {
        // The cast fails for any parameter that does not implement IMainScreenArg.
        get { return (IMainScreenArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

	    // Each label is optional in the inspector, so each is checked before use.
	    if (player_name)
            player_name.text = Parameter.Nickname;
	    if (coins_count)
            coins_count.text = Parameter.Coins.ToString();
	    if (gold_count)
            gold_count.text = Parameter.Real.ToString();
        if (ZombieHeadIconWidget)
            ZombieHeadIconWidget.Parameter = new MeZombieHeadIconWidgetArg();
    }

    private void Awake()
    {
        I = this;
    }

        // Use this for initialization
    private void Start () 
    {
        Parameter = new MainScreenArg();

        Game.State = GameState.Free;

        // Subscribe before calling MainMenu so the event is not missed if it fires during the
        // call; onMainMenu unsubscribes itself.
        Game.Matching.OnMainMenu += onMainMenu;
        Game.Matching.MainMenu();

        // Специальный функционал позволяющий вытаскивать данные игрока в главном меню
        // Работает так: мы отправляем запрос на данные из социального сервера о текущем игроке чтобы получить
        // аватар. Если с серверов в ответ нам приходит ответ с данными о игроке то мы загружаем аватар
        // который отрисуется в главном меню
        // Если присвоена интерфейсная компонента...
        if (FriendRequestCountWidget)
            // ...тогда присвоить аргумент типа FriendRequestCountWidgetArg которое будет хранить в себе данные о колличестве запросов в друзья
            FriendRequestCountWidget.Parameter = new FriendRequestCountWidgetArg();

        if (DuelRequestCountWidget)
            DuelRequestCountWidget.Parameter = new DuelRequestCountWidgetArg();
	    // Если программа запущена на мобильной платформе
        // isMobilePlatform - переменная проверяющая текущую платформу (true если на мобильном устройстве)
        // это связано с тем что в этом способе социально идентификации игрока на данный момент работает только на мобильных устройствах
        if (Application.isMobilePlatform)
        {
            // При наличии социальной сети facebook и ее авторизации
            ISocialFactory social = SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook);
            // User data is requested only when no avatar texture is cached; a cached one is shown
            // below instead.
            if (social.IsLoggedIn && Game.PlayerLocalDate.avater_l == null)
            {
                // ... если получаем данные о игроке сохраняем ссылку на аватар и загружаем его
                social.OnGetUserData += delegate(SocialUser obj)
                {
                    // Null user, missing picture URL or missing player data only logs an error.
                    if (obj != null && (obj.UrlToPicture != null) && Game.PlayerLocalDate != null)
                    {
                        Game.PlayerLocalDate.avatar_url = obj.UrlToPicture;
                        StartCoroutine(LoadAvatar(obj.UrlToPicture));
                    }
                    else
                    {
                        Debug.LogError("Something wrong Game.PlayerLocalDate: " + (obj != null ? obj.UrlToPicture : null));
                    }
                };
                // ...и запрашиваем данные о игроке
                social.GetUserData();
            }

            // Shows an avatar cached earlier; a newly requested one is applied by LoadAvatar when
            // it arrives.
            if (Game.PlayerLocalDate != null && Game.PlayerLocalDate.avater_l != null && player_avatar != null)
            {
                player_avatar.gameObject.SetActive(true);
                player_avatar.mainTexture = Game.PlayerLocalDate.avater_l;
            }
        }

        if (down_menu_panel)
            down_menu_panel.SetActive(true);

        // Each flag is cleared before its window opens, so it opens once per flag set and not on
        // every return to the menu.
        if (Game.FlagOpenExchange)
        {
            Game.FlagOpenExchange = false;
            OpenExchangeGuide();
        }

        if (Game.FlagOpenGetCaps)
        {
            Game.FlagOpenGetCaps = false;
            OpenWindowGetCaps();
        }
    }

    // Отправляет событие с указанным токеном в Adjust
    public static void SendAdjustEvent(string token)
    {
        AdjustEvent ad = new AdjustEvent(token);
        Adjust.trackEvent(ad);
    }

    // Загружает аватар с удаленного хоста
    private IEnumerator LoadAvatar(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // On a download error the stored texture and the widget are left untouched.
        if (player_avatar != null && string.IsNullOrEmpty(www.error))
        {
            player_avatar.gameObject.SetActive(true);
            Game.PlayerLocalDate.avater_l = www.texture;
            player_avatar.mainTexture = Game.PlayerLocalDate.avater_l;
        }
    }

    // Отписывается от события OnMainMenu и запускает таймер до следующей дуэли
    public void onMainMenu()
    {
        Game.Matching.OnMainMenu -= onMainMenu;
        // NextDuelStartsIn is text in seconds; int.Parse throws on empty or non-numeric text, and
        // zero shows the arena icon at once.
        nextDuelTimeUpdater.SetDateTime(int.Parse(Game.Matching.Data.NextDuelStartsIn));
    }

    public void OpenFriends()
    {
        WindowsManager.ShowWindow<WindowFriends>(new WindowFriendsArg(this));
    }

    public void OpenDuel()
    {
        WindowsManager.ShowWindow<WindowDuel>(new WindowDuelArg(this));
    }

    public void OpenSingle()
    {
        Debug.Log("single button");
        WindowsManager.ShowWindow<WindowSinglePlayer>(new WindowSinglePlayerArg(this));
    }

    public void OpenTraning()
    {
        WindowsManager.ShowWindow<WindowMaps>(new WindowMapsArg(this, GameMode.Single));
    }

    public void OpenSingleStory(int chapter)
    {
        WindowsManager.ShowWindow<WindowMaps>(new WindowMapsArg(this, GameMode.PveStory, chapter));
    }

    public void OpenCustomization()
    {
        WindowsManager.ShowWindow<WindowCustomizationNew>(new WindowCustomizationArg(this));
    }

        //-----------------------------------------------------------------------------------
    public void OpenWindowShopItemBuyingDialog(ShopItemInfo.CustomizationItemId itemId, Action<PurchaseTypeEnum> checkIfEnoughGoldAndBuyItem)
    {
        WindowsManager.ShowWindow<WindowShopItemBuyingDialog>(new WindowShopItemBuyingDialogArg(itemId, checkIfEnoughGoldAndBuyItem, this));
    }

    public void OpenWindowShopModelBuyingDialog(ShopItemInfo.CustomizationItemId selectedZombieModelId)
    {
        WindowsManager.ShowWindow<WindowShopModelBuyingDialog>(new WindowShopModelBuyingDialogArg(selectedZombieModelId));
    }
    //-----------------------------------------------------------------------------------

    public void OpenRatingWindow()
    {
        WindowsManager.ShowWindow<WindowRating>(new WindowRatingArg(this));
    }

    public void OpenPlay()
    {
        // Hiding the menu also sets the game Busy through ShowMenu.
        ShowMenu(false);
        WindowsManager.ShowWindow<WindowSilverOrGold>(new WindowSilverOrGoldArg(this));
    }

        public void OpenArena()
        {
            ShowMenu(false);
            WindowsManager.ShowWindow<WindowArena>(new WindowArenaArg(CurrencyType.caps, this));
        }

    public void OpenMatching()
    {
    }

    public void OpenPlayLocal()
    {
        WindowsManager.ShowWindow<WindowMatching>(new WindowLocalMatchingArg(this));
    }

    public void OpenSetting()
    {
    }

    public void BuyGold()
    {
            OpenRealShop(true);
    }

    public void OpenRShop()
    {
            OpenRealShop(false);
    }

    public void OpenShop()
    {
        OpenRealShop(true);
    }

    /// <summary>
    /// true opens the gold-or-caps window, false the plain shop; BuyGold and OpenShop pass true,
    /// OpenRShop false.
    /// </summary>
    public void OpenRealShop(bool caps = true)
    {
            if (caps)
            {
                WindowsManager.ShowWindow<WindowBuyGoldOrEarnCaps>(new WindowBuyGoldOrEarnCapsArg(this));
            }
            else
            {
                WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(this, false));
            }
    }

    public void Share()
    {
    }

    public void ShowMenu(bool isShow)
    {
        _isShowed = isShow;
        if (Menu)
            Menu.SetActive(isShow);
        // Game state follows menu visibility: shown means Free, hidden means Busy.
        Game.State = _isShowed ? GameState.Free : GameState.Busy;
    }

    private bool _isShowed = false;

    public bool IsShowed { get { return _isShowed; } }

    private void Update()
    {
	    // Labels refresh every frame so currency changes appear without reading the parameter
	    // again.
	    if (coins_count)
	        coins_count.text = Parameter.Coins.ToString();
	    if (gold_count)
	        gold_count.text = Parameter.Real.ToString();

        // Escape first closes an open web view; only when none is shown does it close the guide
        // and ask about exiting.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isWebViewShow)
            {
                CloseExchengWeb();
            }
            else
            {
                if (exGuide)
                    exGuide.Close();

                DialogManager.ShowDialog(
                    new WindowDialogArg(LocalizationManager.Text("WindowDialog.MessageLabel.Message.ExitGame"), Dialog.exit)
                    {
                        ActionYes = () => { },
                        ActionNo = () => { }
                    });
            }
        }
    }

    public void OpenExchangeGuide()
    {
        WindowsManager.ShowWindow<WindowExchangeGuide>(new WindowExchangeGuideArg(this));
    }

    public void OpenExchengWeb()
    {
        if (webView)
        {

            // Reused view: shown and reloaded, with the load handler added again because it
            // removes itself after each load.
            webView.Show(useEffect: false);
            webView.OnLoadComplete += OnWebViewLoadComplete;
            webView.Load();
        }
        else
        {
            // Any UniWebView already on this object is destroyed before a new one is added.
            var w = gameObject.transform.GetComponent<UniWebView>();
            if (w != null) Destroy(w);
            webView = gameObject.AddComponent<UniWebView>();
            // The player's identity is passed in the query string.
            webView.url = zombiesUrl + "?identity=" + DAOBase.IDENTITY;
            // The bottom inset equals the close bar height so the bar drawn in OnGUI stays
            // uncovered; a 1920 px screen gives 192 px.
            webView.insets = new UniWebViewEdgeInsets(0, 0, (int)(UniWebViewHelper.screenHeight * webButtonHeight), 0);
            webView.insets = new UniWebViewEdgeInsets(0, 0, (int)(UniWebViewHelper.screenHeight * webButtonHeight), 0);
            webView.OnWebViewShouldClose += webView_OnWebViewShouldClose;
            webView.OnLoadComplete += OnWebViewLoadComplete;
           
            webView.Show(false);
            webView.Load();
        }
        Debug.Log(webView);
    }

    private void OnWebViewLoadComplete(UniWebView rwebView, bool success, string errorMessage)
    {
        if (webView)
        {
            // One-shot handler; only a successful load hides the panel and enables the close bar,
            // so a failed load leaves the menu as it was.
            webView.OnLoadComplete -= OnWebViewLoadComplete;
            if (success)
            {
                if (down_menu_panel)
                    down_menu_panel.SetActive(false);
                isWebViewShow = true;
            }
        }
    }

    private void OnGUI()
    {
        if (isWebViewShow)
        {
            GUI.skin = downWebCloseSkin;
            // Bar covers the bottom 10% of the screen; the button is 20% wide and centred, so on
            // 1080 px x = 540 - 108 = 432.
            GUI.Box(new Rect(0, 0.9f * Screen.height, Screen.width, webButtonHeight * Screen.height), string.Empty);
            if (GUI.Button(new Rect(Screen.width / 2f - webButtonWidth * Screen.width / 2f, 0.9f * Screen.height,
                                webButtonWidth * Screen.width, webButtonHeight * Screen.height),
                            LocalizationManager.Text("ExchengWeb.isWebViewShow")))
            {
                CloseExchengWeb();
                // Only the bar button requests account data again; Escape and a close from the
                // page do not.
                Game.Account.GetAccountData();
            }
        }
    }

    public void CloseExchengWeb()
    {
        // Does nothing if no web view was ever created.
        if (webView)
        {
            if (down_menu_panel)
                down_menu_panel.SetActive(true);
            webView.Hide(false);
            isWebViewShow = false;
        }
    }

    private bool webView_OnWebViewShouldClose(UniWebView webView)
    {
        Debug.Log("webView_OnWebViewShouldClose");
        CloseExchengWeb();
        // The handler removes itself; only the branch that creates a new view adds it again.
        webView.OnWebViewShouldClose -= webView_OnWebViewShouldClose;
        return true;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Only a visible web view is hidden and restored across a pause.
        if (webView == null || !isWebViewShow)
        {
            return;
        }

        Debug.Log("OnApplicationPause");

        if (pauseStatus)
        {
            webView.Hide(useEffect: false, edge: UniWebViewTransitionEdge.None, duration: 0.4f);
        }
        else
        {
            // The reshow waits 0.4 s, the same duration passed to Hide.
            StartCoroutine("ShowWebViewAfterPause");
        }
    }

    private IEnumerator ShowWebViewAfterPause()
    {
        yield return new WaitForSeconds(0.4f);
        if (webView != null)
        {
            webView.Show(false);
        }
    }

    public void OpenWindowGetCaps()
    {
        // The menu is hidden before the window opens, which sets the game Busy.
        ShowMenu(false);
        WindowsManager.ShowWindow<WindowCapsEarningOffers>(new WindowCapsEarningOffersArg(this));
    }
}
