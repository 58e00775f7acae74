/*
 * Backs the opponent-selection window: it hides the main menu while open, opens friends or starts
 * random matching, and shows the menu again on Close.
 */
using UnityEngine;

public class WindowSelectOpponentGoldArg : IWindowSelectOpponentArg
{
    readonly MainScreen _mainScreen;

    public WindowSelectOpponentGoldArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public void StartFriends()
    {
        _mainScreen.OpenFriends();
    }

    public void StartRandom()
    {
        // Matching starts only when the average ping is strictly between 0 and 100; zero or higher
        // values open the internet check with the same bet key.
        if (Game.WebPingHelper.AvaragePingTime > 0 && Game.WebPingHelper.AvaragePingTime < 100)
        {
            WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(_mainScreen, Game.Configurations.Data.Bets.Get("6")));
        }
        else
        {
            WindowsManager.ShowWindow<WindowInternetCheck>(new WindowInternetCheckArg(_mainScreen, "6"));
        }
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
