/*
 * Holds the main screen for the currency choice. It hides the main menu when constructed and shows
 * it again in Close. Start checks for ten of the chosen currency through Game.CheckMoney, then
 * opens the next window.
 */
using com.VelteRel;

public class WindowSilverOrGoldArg : IWindowSilverOrGoldArg
{
    private readonly MainScreen _mainScreen;

    public WindowSilverOrGoldArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public MainScreen GetMainScreen()
    {
        return _mainScreen;
    }
        
    public void Start(CurrencyType currencyType)
    {
        switch (currencyType)
        {
            case CurrencyType.gold:
                if (Game.CheckMoney(10, currencyType, true, true, true))
                {
                    // Gold play switches to caps once half the caps balance reaches 10. For
                    // example, 30 caps gives 15, which picks caps.
                    LevelsManager.CurrentCurrency = Game.Account.Data.Caps / 2 < 10 ? CurrencyType.gold : CurrencyType.caps;
                    WindowsManager.ShowWindow<WindowSelectOpponent>(new WindowSelectOpponentGoldArg(_mainScreen));
                }
            break;
            case CurrencyType.silver:
                if (Game.CheckMoney(10, currencyType, false, true, true))
                {
                    LevelsManager.CurrentCurrency = currencyType;

                    // Silver goes straight to matching with bet "3" only when the average ping is
                    // above 0 and below 100. Otherwise an internet check window is shown first.
                    if (Game.WebPingHelper.AvaragePingTime > 0 && Game.WebPingHelper.AvaragePingTime < 100)
                        WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(_mainScreen, Game.Configurations.Data.Bets.Get("3")));
                    else 
                        WindowsManager.ShowWindow<WindowInternetCheck>(new WindowInternetCheckArg(_mainScreen, "3"));
                }
            break;
            default:
                UnityEngine.Debug.LogError("Unknown currency in WindowSilverOrGoldArg: " + currencyType);
            break;
        }
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
