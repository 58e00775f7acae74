// The main menu's windows for friends, duels and friend battles, with the fields their prefabs set.
using System.Collections.Generic;
using UnityEngine;
using static ClientScenes;

/// <summary>
/// Builds the friends, duel and matching windows under the menu's NGUI root and fills their widget
/// fields. The static constructor adds the list, player and counter widget types to the console's
/// printed list when Menu first uses the class. Prefab makes a loose template, with its component,
/// for each list the windows fill. Players gives two plain player widgets, and BetPlayer gives a
/// bet widget with an hourglass and a render queue modifier.
/// </summary>
internal static class SocialScenes
{
    static SocialScenes()
    {
        ClientConsole.Shown.AddRange(new[]
        {
            typeof(WindowFriendWidget), typeof(WindowDuelRequestWidget), typeof(WindowPendingDuelWidget), typeof(WindowDuelApprovedWidget),
            typeof(PlayerWidget), typeof(WindowsPlayerBetWidget), typeof(FriendRequestCountWidget), typeof(DuelRequestCountWidget)
        });
    }

    public static void Windows(Transform root)
    {
        Window<WindowFriends>(root).FriendWidgetPref = Prefab<WindowFriendWidget>();
        Window<WindowDeleteFriend>(root);
        var duel = Window<WindowDuel>(root);
        duel.DuelApprovedWidgetPref = Prefab<WindowDuelApprovedWidget>();
        duel.DuelRequestWidgetPref = Prefab<WindowDuelRequestWidget>();
        duel.DuelPendingWidgetPref = Prefab<WindowPendingDuelWidget>();
        // The duel list's scroll view gets its own panel.
        duel.ScrollView.gameObject.AddComponent<UIPanel>();
        duel.DuelRequestCountWidget = Add<DuelRequestCountWidget>(duel.transform);
        duel.HourglassWaitingWidget = Add<HourglassWaitingWidget>(duel.transform);
        duel.HourglassWaitingWidget.RenderQueueModifier = duel.HourglassWaitingWidget.gameObject.AddComponent<RenderQueueModifier>();
        // Four bet buttons under the request panel, each a toggle with a label.
        duel.betsButton = new UIButton[4];
        for (var i = 0; i < 4; i++)
        {
            duel.betsButton[i] = Add<UIButton>(duel.panelRequest.transform);
            duel.betsButton[i].gameObject.AddComponent<UIToggle>();
            Add<UILabel>(duel.betsButton[i].transform);
        }
        var friendOut = Window<WindowMatchingFriendOut>(root);
        friendOut.Players = Players(friendOut);
        friendOut.AutoCloseWindowByTimeOutWidgetWidget = Add<AutoCloseWindowByTimeOutWidgetWidget>(friendOut.transform);
        var friendIn = Window<WindowMatchingFriendIn>(root);
        friendIn.Players = Players(friendIn);
        var bet = Window<WindowMatchingBet>(root);
        bet.Players = new List<WindowsPlayerBetWidget> { BetPlayer(bet.transform), BetPlayer(bet.transform) };
        bet.AutoCloseWindowByTimeOutWidgetWidget = Add<AutoCloseWindowByTimeOutWidgetWidget>(bet.transform);
        // The bet window closes itself after 60; the other auto-close widgets keep their default
        // timeout.
        bet.AutoCloseWindowByTimeOutWidgetWidget.TimeOut = 60;
        var duelTime = Window<WindowMatchingDuel>(root);
        duelTime.Players = Players(duelTime);
        duelTime.timerWidget = Add<TimerWidget>(duelTime.transform);
    }

    private static List<PlayerWidget> Players(Component window)
    {
        // Two widgets with no head icon child, unlike ClientBattleScenes.Players.
        return new List<PlayerWidget> { Add<PlayerWidget>(window.transform), Add<PlayerWidget>(window.transform) };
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
}
