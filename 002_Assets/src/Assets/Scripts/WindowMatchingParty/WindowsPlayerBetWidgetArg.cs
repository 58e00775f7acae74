/*
 * Feeds the local player's row in the bet window. The button is always enabled, the name is the
 * account nickname, and readiness comes from the shared bidding state. Pressing approve toggles
 * between the approve and disprove actions given by WindowMatchingBet.
 */
using System;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Friends.Data;
using UnityEngine;

public class WindowsPlayerBetWidgetArg : IWindowsPlayerBetWidgetArg
{
    private readonly IBiddingArg _biddingArg;
    private readonly Action _onApproveBet;
    private readonly Action _onDisproveBet;

    private string _zombieHeadIconName;

    public WindowsPlayerBetWidgetArg(IBiddingArg biddingArg, Action onApproveBet, Action onDisproveBet)
    {
        _onApproveBet = onApproveBet;
        _onDisproveBet = onDisproveBet;
        _biddingArg = biddingArg;
    }

    #region IWindowsPlayerBetWidgetArg

    /// <summary>
    /// Acts as a toggle: an already-ready player withdraws, and anyone else approves. Either action
    /// is skipped if it was passed as null.
    /// </summary>
    public void ApproveBet()
    {
        if (IsReady)
        {
            if (_onDisproveBet != null)
                _onDisproveBet();
        }
        else
        {
            if (_onApproveBet != null)
                _onApproveBet();
        }
    }

    public bool IsReady
    {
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
        get { return true; }
    }

    public string UserName
    {
        // WindowsPlayerBetWidget compares this value to the account nickname, so it always treats
        // this row as the local one.
        get { return Game.Account.Data.Nickname; }
    }

	public string ZombieHeadIconName { get; private set; }

    #endregion
}
