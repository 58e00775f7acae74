/// <summary>
/// Виджет окна NGUI.
/// </summary>
public class NGUIWindowWidget : HasParameter
{
}
