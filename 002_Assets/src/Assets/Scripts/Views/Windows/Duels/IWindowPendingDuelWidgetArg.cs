/// <summary>
/// Pending-duel row contract: only a nickname to show.
/// </summary>
public interface IWindowPendingDuelWidgetArg : IParameter
{
    string Nickname { get; }
}
