/// <summary>
/// Аргумент окна проверки соединения: ставка боя, который ждёт хорошего пинга.
/// </summary>
public class WindowInternetCheckArg : IParameter
{
    private readonly MainScreen _mainScreen;
    private readonly string _betId;

    public WindowInternetCheckArg(MainScreen mainScreen, string betId)
    {
        _mainScreen = mainScreen;
        _betId = betId;
        // Hiding the menu here is undone by Close; WindowInternetCheck.Hide calls Close before
        // EnterMatching, so the menu returns.
        _mainScreen.ShowMenu(false);
    }

    public bool IsPingGood
    {
        // Only a value strictly between 0 and 100 counts: 99 passes, while 100 or 0 keeps the
        // window waiting.
        get { return Game.WebPingHelper.AvaragePingTime > 0 && Game.WebPingHelper.AvaragePingTime < 100; }
    }

    public void EnterMatching()
    {
        // The bet is looked up by its id at the moment matching starts.
        WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(_mainScreen, Game.Configurations.Data.Bets.Get(_betId)));
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
