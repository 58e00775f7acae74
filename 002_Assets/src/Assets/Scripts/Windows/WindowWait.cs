/// <summary>
/// Окно ожидания, пока загружаются данные игрока.
/// </summary>
public class WindowWait : NGUIWindow
{
}
