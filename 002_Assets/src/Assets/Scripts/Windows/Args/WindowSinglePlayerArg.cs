/*
 * Hides the main menu while the single-player window is open, hands out the main screen for
 * opening a story, and shows the menu again on Close.
 */
using UnityEngine;

public class WindowSinglePlayerArg : IWindowSinglePlayerArg
{
    readonly MainScreen _mainScreen;

    public WindowSinglePlayerArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public MainScreen GetMainScreen()
    {
        return _mainScreen;
    }

    public void Start()
    {
        
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
