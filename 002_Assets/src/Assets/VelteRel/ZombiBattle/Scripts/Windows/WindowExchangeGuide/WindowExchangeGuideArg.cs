/// <summary>
/// Аргумент окна-подсказки об обмене валюты.
/// </summary>
public class WindowExchangeGuideArg : IParameter
{
    private readonly MainScreen _mainScreen;

    public WindowExchangeGuideArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        // Building the argument hides the main menu; Close shows it again.
        _mainScreen.ShowMenu(false);
    }

    public float Rate
    {
        // Read from configuration on every access; Exchange passes the silver amount straight to
        // the account model.
        get { return Game.Configurations.Data.ExchangeRate.Value; }
    }

    public void Exchange(int silver)
    {
        Game.Account.Exchange(silver);
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
