/// <summary>
/// Окно проверки соединения перед боем.
/// </summary>
public class WindowInternetCheck : NGUIWindow
{
}
