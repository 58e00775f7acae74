/// <summary>
/// Окно-подсказка об обмене валюты.
/// </summary>
public class WindowExchangeGuide : NGUIWindow
{
    public void Close()
    {
        Hide();
    }
}
