using System;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Games.ZombiBattle;

public class WindowMatchingDuelArg : IWindowMatchingDuelArg
{
    private readonly MainScreen _mainScreen;
    private readonly string _code;
    private readonly string _duelId;
    private readonly string _userName;
    private readonly string _timeLeft;
    private readonly string _betId;

    public WindowMatchingDuelArg(string duelId, string code, string userName, string timeLeft,string betId, MainScreen mainScreen)
    {
        this._mainScreen = mainScreen;

        _duelId = duelId;
        _userName = userName;
        _timeLeft = timeLeft;
        _betId = betId;
        // Runs at construction, so the menu is hidden even before the window is shown; only
        // Decline shows it again.
        this._mainScreen.ShowMenu(false);
        ZBGameController.Mode = GameMode.Multiplayer;
    }

    #region IWindowMatchingDuelArg

    public void Accept(Action<Duel> callback)
    {
        // The callback is attached before the request goes out. The callback itself must
        // unsubscribe, since nothing here removes it.
        Game.Duels.OnReadyForDuel += callback;
        Game.Duels.ReadyForDuel(_duelId, true);
    }

    public void Decline()
    {
        Game.Duels.ReadyForDuel(_duelId, false);

        // Hide is the window's own Hide, set in WindowMatchingDuel.ReadParameter. It is null until
        // then.
        this._mainScreen.ShowMenu(true);
        if (Hide != null)
            Hide();
    }

    public string DuelId
    {
        get { return _duelId; }
    }

    public string UserName
    {
        get { return _userName; }
    }

    public string TimeLeft
    {
        get { return _timeLeft; }
    }

    public string BetId
    {
        get { return _betId; }
    }

    private void OnAcceptHandler()
    {
        WindowsManager.HideWindow<WindowMatchingDuel>();
    }

    public Action Hide { get; set; }
    #endregion
}
