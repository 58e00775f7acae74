/*
 * Answers a friend's match invitation through the matching service, using the invitation code and
 * the bet configured under key "1". Building one hides the main menu and switches to multiplayer
 * mode. A confirmed accept opens WindowMatchingBet with the current bidding state and closes the
 * invitation window.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Matching;
using UnityEngine;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Configuration;


public class WindowMatchingFriendInArg : IWindowMatchingFriendInArg
{
    private readonly MainScreen _mainScreen;
    private readonly string _code;
    private readonly string _friendId;

    public WindowMatchingFriendInArg(string friendId, string code, MainScreen mainScreen)
    {
        this._mainScreen = mainScreen;

        _code = code;
        _friendId = friendId;
        this._mainScreen.ShowMenu(false);
        ZBGameController.Mode = GameMode.Multiplayer;
    }

    #region IWindowMatchingFriendInArg

    public void Accept()
    {
		// If the gold check for 10 fails, the invitation is declined instead. This path does not
		// restore the main menu, unlike Decline.
		if (Game.CheckMoney(10,CurrencyType.gold, false, true, true))
        {
            // The handler is attached before the request, and it removes itself on the first
            // OnAccept.
            Game.Matching.OnAccept += OnAcceptHandler;
            Game.Matching.Accept(_code, "666", Game.Configurations.Data.Bets.Get("1"), 2, 10);
        }
        else
        {
            Game.Matching.Decline(_code, "666", Game.Configurations.Data.Bets.Get("1"));
        }
    }

    public void Decline()
    {
        Game.Matching.Decline(_code, "666", Game.Configurations.Data.Bets.Get("1"));

        this._mainScreen.ShowMenu(true);
        if (Hide != null)
            Hide();
    }

    public string FriendId
    {
        get { return _friendId; }
    }

    private void OnAcceptHandler()
    {
        Game.Matching.OnAccept -= OnAcceptHandler;
        // The bet window gets this friend as the opponent, the same code, and the matching data's
        // bidding state at the moment the event arrives.
        WindowsManager.ShowWindow<WindowMatchingBet>(new WindowMatchingBetArg(_friendId, _code, false, Game.Matching.Data.BiddingState, _mainScreen));
        Debug.Log("WindowMatchingFriendInArg Hide");
        WindowsManager.HideWindow<WindowMatchingFriendIn>();
    }

    public Action Hide { get; set; }
    #endregion
}
