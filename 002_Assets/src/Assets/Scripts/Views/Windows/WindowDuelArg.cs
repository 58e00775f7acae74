/*
 * Duel window argument. Building it hides the main menu and Close shows it again; queries and
 * requests go to Game.Duels. GetDuelList and SendDuelRequest each add a one-shot handler that
 * removes itself on the model's event and then calls the caller's callback, which may be null.
 */
using System;
using com.VelteRel.Duels.Data;

/// <summary>
/// Аргумент окна дуэлей: списки дуэлей и заявка на дуэль через модель Duels.
/// </summary>
public class WindowDuelArg : IWindowDuelArg
{
    private readonly MainScreen _mainScreen;

    public WindowDuelArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public MainScreen MainScreen
    {
        get { return _mainScreen; }
    }

    public Duel[] GetDuels(DuelState state)
    {
        return Game.Duels.Data.GetDuels(state);
    }

    public Duel[] GetAcceptedDuels(DuelState state)
    {
        return Game.Duels.Data.GetAcceptedDuels(state);
    }

    public void GetDuelList(Action callback)
    {
        Action handler = null;
        // The handler is declared before it is assigned so the lambda can unsubscribe itself;
        // otherwise every call would leave a handler that fires this callback on every later list.
        handler = () =>
        {
            Game.Duels.OnGotDuelList -= handler;
            if (callback != null)
            {
                callback();
            }
        };
        // Subscribing before the request means an answer raised during GetDuelList is not missed.
        Game.Duels.OnGotDuelList += handler;
        Game.Duels.GetDuelList();
    }

    public void GetAcceptedDuelList()
    {
        Game.Duels.GetAcceptedDuelList();
    }

    public void SendDuelRequest(int betId, string scheduledAt, Action<Duel> callback)
    {
        Action<Duel> handler = null;
        handler = duel =>
        {
            Game.Duels.OnSendDuel -= handler;
            if (callback != null)
            {
                callback(duel);
            }
        };
        Game.Duels.OnSendDuel += handler;
        Game.Duels.SendDuel(betId, scheduledAt);
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
