/*
 * Returns fixed values: started status, the name "Test User", a bet of 30, IsMine true, and a
 * no-op IsFindedOpponent. A widget bound to it therefore always takes the local-player branch.
 */
using com.VelteRel.Matching;
using com.VelteRel.Games.ZombiBattle;

public class WindowsMatchingPlayerWidgetArg : IWindowsMatchingPlayerWidgetArg
{
    #region IWindowsMatchingPlayerWidgetArg

    public void IsFindedOpponent()
    {
        
    }

    public MatchingStatus Status
    {
        get { return MatchingStatus.started; }
    }

    public string UserName
    {
        get { return "Test User"; }
    }

    public int Bet
    {
        get { return 30; }
    }

    public bool IsMine
    {
        get { return true; }
    }

    #endregion
}
