/*
 * Matching player row contract: status, name, bet and whether it is mine.
 */
using com.VelteRel.Matching;

public interface IWindowsMatchingPlayerWidgetArg : IParameter
{
    MatchingStatus Status { get; }
    string UserName { get; }
    int Bet { get; }
    bool IsMine { get; }
}
