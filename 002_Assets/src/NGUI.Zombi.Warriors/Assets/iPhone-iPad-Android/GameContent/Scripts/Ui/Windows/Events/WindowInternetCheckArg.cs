/// <summary>
/// Аргумент окна проверки соединения: ставка боя, который ждёт проверки.
/// </summary>
public class WindowInternetCheckArg : IParameter
{
    public WindowInternetCheckArg(MainScreen mainScreen, string betId)
    {
    }
}
