/*
 * Runs random-opponent matching for one fixed bet. The constructor hides the main menu and
 * switches the game to multiplayer mode. EnterMatching attaches the started and not-found handlers
 * and then asks the matching service to join with the bet. On start, the connection info is stored
 * in PlayerPrefs, the battle client is initialised and the map scene is loaded. On not-found or
 * Cancel, the basic handlers are detached so later events no longer reach this instance.
 */
using System;
using com.VelteRel.Duels.Data;
using com.VelteRel.Friends.Data;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using com.VelteRel.BattleServer;


public class WindowMatchingArg : IWindowMatchingArg
{
    private readonly MainScreen _mainScreen;
    private readonly Bet _bet;

    public WindowMatchingArg(MainScreen mainScreen, Bet bet)
    {
        this._mainScreen = mainScreen;
        // The menu stays hidden from here until the opponent-not-found handler, or the window's
        // own cancel path, shows it again.
        this._mainScreen.ShowMenu(false);

        _bet = bet;

        ZBGameController.Mode = GameMode.Multiplayer;
    }

    #region IWindowMatchingArg

    public MatchingStatus Status
    {
        get { return Game.Matching.Data.Status; }
    }

    public Action Hide { get; set; }

    public void EnterMatching()
    {
        // Both handlers stay attached until one of them fires or Cancel runs, and each of those
        // paths detaches both.
        Game.Matching.OnStarted += OnStartedHandler;
        Game.Matching.OnOpponentNotFound += OnOpponentNotFoundHandler;

        Game.Matching.EnterMatching("666", _bet);
    }

    public void Cancel()
    {
		CommonAnalyticsHelper.SendMatchWasNotFound(_bet.CurrencyType);

        UnsubscribeFromBasicEvents();

        // OnCanceledHandler does nothing but detach itself, so this subscription lasts for one
        // cancel event only.
        Game.Matching.OnCanceled += OnCanceledHandler;
        Game.Matching.LeaveMatching();
    }


    public Bet Bet
    {
        get { return _bet; }
    }
    #endregion

    private void OnStartedHandler()
    {
        UnsubscribeFromBasicEvents();
        
		// Stores the connection data and flushes it to disk before the scene change.
		saveData();
        BCManager.Init(Game.Matching.Data.ConnectionInfo.BattleId, Game.Matching.Data.ConnectionInfo.Host, Game.Matching.Data.ConnectionInfo.Port);
        Debug.Log("connectionData.Map " + Game.Matching.Data.ConnectionInfo.Map);
        Debug.Log("BattleId = " + Game.Matching.Data.ConnectionInfo.BattleId);
		CommonAnalyticsHelper.SetLastMatchType("Matching");

		// LoadLevel replaces the current scene; the gold-only event below is sent right after that
		// call.
		Application.LoadLevel(ParseMapParameter(Game.Matching.Data.ConnectionInfo.Map));
		if (_bet.CurrencyType == CurrencyType.gold)
			MainScreen.SendAdjustEvent("xa2a7b");
    }

	void saveData()
	{
		PlayerPrefs.SetString("BattleId", Game.Matching.Data.ConnectionInfo.BattleId);
		PlayerPrefs.SetString("Host", Game.Matching.Data.ConnectionInfo.Host);
		PlayerPrefs.SetInt("Port", Game.Matching.Data.ConnectionInfo.Port);
		PlayerPrefs.SetString("Map", Game.Matching.Data.ConnectionInfo.Map);
		PlayerPrefs.Save();
	}
    private string ParseMapParameter(string map)
    {
        return map; 
    }

    private void OnOpponentNotFoundHandler()
    {
		CommonAnalyticsHelper.SendMatchWasNotFound(_bet.CurrencyType);

        UnsubscribeFromBasicEvents();
        this._mainScreen.ShowMenu(true);
        // Hide is set by the window; the null check covers an argument whose Hide was never
        // assigned.
        if (Hide != null)
            Hide();
    }

    private void OnCanceledHandler()
    {
        Game.Matching.OnCanceled -= OnCanceledHandler;
    }

    private void UnsubscribeFromBasicEvents()
    {
        Game.Matching.OnStarted -= OnStartedHandler;
        Game.Matching.OnOpponentNotFound -= OnOpponentNotFoundHandler;
    }

}
