/*
 * Negotiates a gold bet with one friend, identified by a bidding code, before they play each
 * other. The constructor takes the custom gold bet, hides the menu and sets multiplayer mode. An
 * invited player also opens with a bid. Every bid goes through SetBid, which clamps the value to
 * the range from _minBet to the account's Real before sending it. Readiness and the current bid
 * are read from _biddingState. Once both sides are ready, Check enters matching a single time, and
 * the started handler loads the battle map.
 */
using System;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.BattleServer;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Configuration.Data;


public class WindowMatchingBetArg : IWindowMatchingBetArg
{
    private readonly MainScreen _mainScreen;
    private readonly string _opponentId;
    private readonly string _code;
    private readonly bool _isInvited;
    
    private BiddingState _biddingState;
    private Action<int> _onChangedBet;
    private int _minBet;
    private readonly Bet _bet;
    private bool _isMatching;

    public WindowMatchingBetArg(string friendId, string code, bool isInvited, BiddingState biddingState, MainScreen mainScreen)
    {
        this._mainScreen = mainScreen;

        _code = code;
        _isInvited = isInvited;
        _biddingState = biddingState;
        _opponentId = friendId;
        // The bet is always taken for gold, whatever the current currency; its Value is filled in
        // only by Check from the agreed bid.
        _bet = Game.Configurations.Data.Bets.GetCustomBet(CurrencyType.gold);
        this._mainScreen.ShowMenu(false);
        ZBGameController.Mode = GameMode.Multiplayer;
        // Integer division: a Real of 75 gives an opening bid of 37. _minBet is still 0 at this
        // point, so only the upper clamp can apply.
        if (isInvited)
            SetBid(Game.Account.Data.Real/2);
    }

    #region IWindowMatchingBetArg

    #region ITimeOutHolder
    public event Action<int> OnChangedBet
    {
        add { _onChangedBet += value; }
        remove { _onChangedBet -= value; }
    }
    #endregion

    #region IBiddingArg
    public Action Hide { get; set; }

    public bool IsBidding
    {
        get { return _biddingState != null && _biddingState.Bidding; }
    }

    public bool IsMeReady
    {
        get { return _biddingState != null && _biddingState.Ready; }
    }

    public bool IsOppReady
    {
        get { return _biddingState != null && _biddingState.OppReady; }
    }

    public string OpponentId
    {
        get { return _opponentId; }
    }

    public bool IsInvited
    {
        get { return _isInvited; }
    }
    #endregion

    public void SetMinBet(int minBet)
    {
        _minBet = minBet;
    }

    public void ApproveBet()
    {
		// this.Bet is the current bid from _biddingState; the approval is sent only if the money
		// check passes.
		if (Game.CheckMoney(this.Bet, CurrencyType.gold, false, false, true))
			Game.Matching.ApproveBet(_code, _biddingState.Bid);
    }

    public void DisproveBet()
    {
        Game.Matching.DisproveBet(_code, _biddingState.Bid);
    }

    public void OfferOtherBet()
    {
        // This is a one-time subscription; the handler detaches itself and then raises the bid by
        // one.
        Game.Matching.OnOfferBid += OnOfferBidHandler;
        Game.Matching.OfferBid(_code);
    }

    private void OnOfferBidHandler()
    {
        Game.Matching.OnOfferBid -= OnOfferBidHandler;
        // With a current bid of 40 this calls SetBid(41), which can still be lowered by the clamp
        // to Real.
        SetBid(Bet + 1);
    }

    public void SetBid(int betValue)
    {
        // With _minBet at 10 and Real at 50: 5 becomes 10, 60 becomes 50, and 30 stays 30. If
        // _minBet is above Real, the second clamp wins and Real is sent.
        betValue = betValue < _minBet ? _minBet : betValue;
        betValue = betValue > Game.Account.Data.Real ? Game.Account.Data.Real : betValue;

        Game.Matching.SetBid(_code, betValue);
    }

    public bool Check()
    {
        // _isMatching makes this fire once. It returns true only on the call that starts matching,
        // and false on every later call, even while both sides are still ready.
        if (IsMeReady && IsOppReady && !this._isMatching)
        {
            this._isMatching = true;
            this._bet.Value = _biddingState.Bid;
            CommonAnalyticsHelper.SendFriendsBetAmount(_biddingState.Bid);
            Game.Matching.OnStarted += OnStartedHandler;
            Game.Matching.EnterMatching("666", this._bet, _code);
            return true;
        }
        return false;
    }

    private void OnStartedHandler()
    {
        // The bidding window is closed before the battle client starts and the map scene loads.
        WindowsManager.HideCurrent();
        Game.Matching.OnStarted -= OnStartedHandler;

        BCManager.Init(Game.Matching.Data.ConnectionInfo.BattleId, Game.Matching.Data.ConnectionInfo.Host, Game.Matching.Data.ConnectionInfo.Port);
        Debug.Log("connectionData.Map " + Game.Matching.Data.ConnectionInfo.Map);
        Debug.Log("BattleId = " + Game.Matching.Data.ConnectionInfo.BattleId);
		CommonAnalyticsHelper.SetLastMatchType("Friend");
		Application.LoadLevel(ParseMapParameter(Game.Matching.Data.ConnectionInfo.Map));
    }

    private string ParseMapParameter(string map)
    {
        return map;
    }

    public int Bet
    {
        // Reads as 0 when there is no bidding state.
        get { return _biddingState != null ? _biddingState.Bid : 0; }
    }
    #endregion
}
