/// <summary>
/// Player bet row contract: both ready flags, bidding, button state, name and ApproveBet.
/// </summary>
public interface IWindowsPlayerBetWidgetArg : IParameter
{
    bool IsReady { get; }
    bool IsOppReady { get; }
    bool IsBidding { get; }
    bool IsButtonEnabled { get; }
    string UserName { get; }

    void ApproveBet();
}
