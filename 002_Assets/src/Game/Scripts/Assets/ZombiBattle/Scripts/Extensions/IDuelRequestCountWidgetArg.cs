/// <summary>
/// Duel request count widget argument: the number shown and an active flag.
/// </summary>
public interface IDuelRequestCountWidgetArg : IParameter
{
    int Count { get; }
    bool IsActive { get; }
}
