/// <summary>
/// Implements the hourglass argument interface with no data, and its Play and Stop bodies are
/// empty.
/// </summary>
public class HourglassWaitingWidgetArg : IHourglassWaitingWidgetArg
{
    public HourglassWaitingWidgetArg()
    {
    }

    public void Play()
    {
    }

    public void Stop()
    {
    }
}
