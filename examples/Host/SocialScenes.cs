// The main menu's windows for friends, duels and friend battles, with the fields their prefabs set.
using System.Collections.Generic;
using UnityEngine;

internal static class SocialScenes
{
    public static void Windows(Transform root)
    {
        Window<WindowFriends>(root).FriendWidgetPref = Prefab<WindowFriendWidget>();
        Window<WindowDeleteFriend>(root);
        var duel = Window<WindowDuel>(root);
        duel.DuelApprovedWidgetPref = Prefab<WindowDuelApprovedWidget>();
        duel.DuelRequestWidgetPref = Prefab<WindowDuelRequestWidget>();
        duel.DuelPendingWidgetPref = Prefab<WindowPendingDuelWidget>();
        duel.ScrollView.gameObject.AddComponent<UIPanel>();
        duel.DuelRequestCountWidget = Add<DuelRequestCountWidget>(duel.transform);
        duel.HourglassWaitingWidget = Add<HourglassWaitingWidget>(duel.transform);
        duel.HourglassWaitingWidget.RenderQueueModifier = duel.HourglassWaitingWidget.gameObject.AddComponent<RenderQueueModifier>();
        duel.betsButton = new UIButton[4];
        for (var i = 0; i < 4; i++)
        {
            duel.betsButton[i] = Add<UIButton>(duel.panelRequest.transform);
            duel.betsButton[i].gameObject.AddComponent<UIToggle>();
            Add<UILabel>(duel.betsButton[i].transform);
        }
        var friendOut = Window<WindowMatchingFriendOut>(root);
        friendOut.Players = new List<PlayerWidget> { Add<PlayerWidget>(friendOut.transform), Add<PlayerWidget>(friendOut.transform) };
        friendOut.AutoCloseWindowByTimeOutWidgetWidget = Add<AutoCloseWindowByTimeOutWidgetWidget>(friendOut.transform);
        var friendIn = Window<WindowMatchingFriendIn>(root);
        friendIn.Players = new List<PlayerWidget> { Add<PlayerWidget>(friendIn.transform), Add<PlayerWidget>(friendIn.transform) };
        var bet = Window<WindowMatchingBet>(root);
        bet.Players = new List<WindowsPlayerBetWidget> { BetPlayer(bet.transform), BetPlayer(bet.transform) };
        bet.AutoCloseWindowByTimeOutWidgetWidget = Add<AutoCloseWindowByTimeOutWidgetWidget>(bet.transform);
        bet.AutoCloseWindowByTimeOutWidgetWidget.TimeOut = 60;
        var duelTime = Window<WindowMatchingDuel>(root);
        duelTime.Players = new List<PlayerWidget> { Add<PlayerWidget>(duelTime.transform), Add<PlayerWidget>(duelTime.transform) };
        duelTime.timerWidget = Add<TimerWidget>(duelTime.transform);
    }

    private static WindowsPlayerBetWidget BetPlayer(Transform parent)
    {
        var player = Add<WindowsPlayerBetWidget>(parent);
        player.HourGlass = Add<HourglassWaitingWidget>(player.transform);
        player.render = player.gameObject.AddComponent<RenderQueueModifier>();
        return player;
    }

    private static T Prefab<T>() where T : Component
    {
        return Engine.CreatePrefab(typeof(T).Name).AddComponent<T>();
    }

    private static T Window<T>(Transform root) where T : NGUIWindow
    {
        var window = new GameObject(typeof(T).Name);
        window.SetActive(false);
        window.transform.parent = root;
        window.AddComponent<UIPanel>();
        return window.AddComponent<T>();
    }

    private static T Add<T>(Transform parent) where T : Component
    {
        var child = new GameObject(typeof(T).Name);
        child.transform.parent = parent;
        return child.AddComponent<T>();
    }
}
