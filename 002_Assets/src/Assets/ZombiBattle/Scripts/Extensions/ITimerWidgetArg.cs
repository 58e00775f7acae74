/// <summary>
/// Timer widget argument: a whole time value, a step update, and Stop.
/// </summary>
public interface ITimerWidgetArg : IParameter
{
    int TimeValue { get; }

    void UpdateTime(float dlTime);
    void Stop();
}
