/// <summary>
/// Режим мигания гирлянды главного меню.
/// </summary>
public enum FestoonType
{
    LigthOnOff,
    RuningLight,
    DualLight
}
