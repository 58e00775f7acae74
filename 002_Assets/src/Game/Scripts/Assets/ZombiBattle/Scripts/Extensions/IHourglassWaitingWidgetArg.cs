/// <summary>
/// Hourglass waiting widget argument; it adds no members to IParameter.
/// </summary>
public interface IHourglassWaitingWidgetArg : IParameter
{
}
