/// <summary>
/// Timeout widget argument: shown time value, update with a time step, Stop.
/// </summary>
public interface IAutoCloseWindowByTimeOutWidgetWidgetArg : IParameter
{
    int TimeValue { get; }

    void UpdateTime(float dlTime);
    void Stop();
}
