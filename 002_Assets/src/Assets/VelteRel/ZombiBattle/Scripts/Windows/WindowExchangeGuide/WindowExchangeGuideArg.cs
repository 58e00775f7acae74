/// <summary>
/// Аргумент окна-подсказки об обмене валюты.
/// </summary>
public class WindowExchangeGuideArg : IParameter
{
    public WindowExchangeGuideArg(MainScreen mainScreen)
    {
    }
}
