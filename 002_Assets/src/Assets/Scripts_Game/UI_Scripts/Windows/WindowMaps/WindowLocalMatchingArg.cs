/*
 * Matching argument for local play: creating it hides the main menu, switches the controller to
 * single mode and starts with an empty bet, and entering matching just loads one fixed scene.
 */
using System;
using com.VelteRel;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching;

public class WindowLocalMatchingArg : IWindowMatchingArg
{
    private readonly MainScreen _mainScreen;

    public WindowLocalMatchingArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
		ZBGameController.Mode = GameMode.Single;
        Bet = new Bet();
    }

    public void EnterMatching()
    {
        UnityEngine.Application.LoadLevel("map30");
    }

    public void Cancel()
    { 
        // no need for local implementation
    }

    public MatchingStatus Status
    {
        get
        {
            // Local play has no matching progress, so the status is always none.
            return MatchingStatus.none; 
        }
    }

    public Action Hide { get; set; }
    public Bet Bet { get; set; }
}
