/*
 * Feeds the opponent's row in the bet window. It gets the name from the friends list and reads
 * readiness from the shared bidding state. Its button is always disabled, and ApproveBet does
 * nothing.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Friends.Data;
using UnityEngine;

public class WindowsOpponentBetWidgetArg : IWindowsPlayerBetWidgetArg
{
    private IBiddingArg _biddingArg;
    private readonly Friend _opponent;

    public WindowsOpponentBetWidgetArg(string opponentId, IBiddingArg biddingArg)
    {
        _biddingArg = biddingArg;
        // The friend is looked up once here. If the lookup returns null, UserName falls back to
        // "None".
        _opponent = Game.Friends.Data.GetFriend(opponentId);
    }

    #region IWindowsPlayerBetWidgetArg

    public void ApproveBet()
    { }

    public bool IsReady
    {
        // Returns the local player's readiness from the shared state, the same value that the
        // player's own arg reports.
        get { return _biddingArg.IsMeReady; }
    }

    public bool IsOppReady
    {
        get { return _biddingArg.IsOppReady; }
    }

    public bool IsBidding
    {
        get { return _biddingArg.IsBidding; }
    }

    public bool IsButtonEnabled
    {
        // Returning false makes WindowsPlayerBetWidget.Update take its first branch, where the
        // button only mirrors the opponent's readiness.
        get { return false; }
    }

    public string UserName
    {
        get { return _opponent != null ? _opponent.Nickname : "None"; }
    }

	public CharacterType CharacterType
	{
		get { return CharacterType.None;}
	}

	public string ZombieHeadIconName { get; private set; }
    #endregion
}
