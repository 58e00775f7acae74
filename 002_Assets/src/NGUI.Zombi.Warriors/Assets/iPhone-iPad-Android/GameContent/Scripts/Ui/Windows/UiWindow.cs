/// <summary>
/// Окно результатов боя.
/// </summary>
public class UiWindow : NGUIWindow
{
}
