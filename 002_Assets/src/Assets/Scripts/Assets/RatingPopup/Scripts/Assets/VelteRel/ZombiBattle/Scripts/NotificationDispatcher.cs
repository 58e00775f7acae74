/*
 * Routes server notification events to windows and screens. The constructor subscribes to the
 * Notifications model's OnGotNotifications. Each time that fires, every pending event goes through
 * an NEFriendBattleBetHandler built with this dispatcher as its second argument, and then the
 * model's data gets RemoveAll. Handle switches on the event type. Depending on the type it opens,
 * hides or updates windows, refreshes duel or friendship lists, or starts a multiplayer battle.
 */
using com.VelteRel;
using com.VelteRel.BattleServer;
using com.VelteRel.Matching.Data;
using com.VelteRel.Notification;
using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Notification.Handler;
using UnityEngine;

/// <summary>
/// Отдаёт события long poll экрану, который их показывает; торг с другом сначала обновляет NEFriendBattleBetHandler.
/// </summary>
public class NotificationDispatcher : NotificationEventHandlerCore
{
    private readonly Notifications _notifications;
    private readonly INotificationEventHandler _handler;

    public NotificationDispatcher(Notifications notifications, BiddingState biddingState)
    {
        _notifications = notifications;
        _handler = new NEFriendBattleBetHandler(biddingState, this);
        _notifications.OnGotNotifications += OnGotNotificationsHandler;
    }

    private void OnGotNotificationsHandler()
    {
        for (int i = 0; i < _notifications.Data.Count; i++)
        {
            _handler.Handle(_notifications.Data[i]);
        }
        _notifications.Data.RemoveAll();
    }

    public override void Handle(INotificationEvent notificationEvent)
    {
        // Looked up once per event; it is null when no MainScreen is in the scene. The invitation,
        // decline, timeForDuel and nextDuel branches check it, while friendBattleEvent passes it
        // on unchecked.
        var mainScreen = Object.FindObjectOfType<MainScreen>();
        switch (notificationEvent.Type)
        {
            case NotificationType.friendBattleInvitation:
                // Each branch casts to the event class for its type, so an event whose class does
                // not match its type throws InvalidCastException out of Handle.
                var invitation = (FriendBattleInvitationNotificationEvent)notificationEvent;
                if (mainScreen)
                {
                    WindowsManager.ShowWindow<WindowMatchingFriendIn>(new WindowMatchingFriendInArg(invitation.FriendId, invitation.Code, mainScreen));
                }
                break;
            case NotificationType.friendBattleEvent:
                var bidding = (FriendBattleNotificationEvent)notificationEvent;
                // The outgoing invite window is swapped for the bet window only when one exists in
                // the scene; otherwise this event changes no window here.
                if (Object.FindObjectOfType<WindowMatchingFriendOut>())
                {
                    WindowsManager.HideWindow<WindowMatchingFriendOut>();
                    WindowsManager.ShowWindow<WindowMatchingBet>(new WindowMatchingBetArg(bidding.FriendId, bidding.Code, true, Game.Matching.Data.BiddingState, mainScreen));
                }
                break;
            case NotificationType.friendBattleDecline:
            // Both decline kinds hide all three matching windows and then show the main menu again
            // if a MainScreen exists.
            case NotificationType.battleCallDecline:
                WindowsManager.HideWindow<WindowMatchingFriendOut>();
                WindowsManager.HideWindow<WindowMatchingFriendIn>();
                WindowsManager.HideWindow<WindowMatchingBet>();
                if (mainScreen)
                {
                    mainScreen.ShowMenu(true);
                }
                break;
            case NotificationType.timeForDuel:
                var duel = (TimeForDuelNotificationEvent)notificationEvent;
                if (mainScreen)
                {
                    WindowsManager.ShowWindow<WindowMatchingDuel>(new WindowMatchingDuelArg(duel.DuelId, duel.Code, duel.UserName, duel.TimeLeft, duel.BetId, mainScreen));
                }
                break;
            // Duel and arena starts both go through StartBattle with the battle id and connection
            // data.
            case NotificationType.duelStarted:
                var duelStarted = (DuelStartedNotificationEvent)notificationEvent;
                StartBattle(duelStarted.BattleId, duelStarted.ConnData);
                break;
            case NotificationType.arenaStarted:
                var arenaStarted = (ArenaStartedNotifacationEvent)notificationEvent;
                StartBattle(arenaStarted.BattleId, arenaStarted.ConnData);
                break;
            case NotificationType.startArenaBattle:
                var arena = (StartArenaNotificationEvent)notificationEvent;
                // Without WindowArena.inst the weapon choice is not opened and the event is
                // dropped.
                if (WindowArena.inst)
                {
                    WindowArena.OpenChooseWeapon(arena.WeaponGroupId, arena.Timer);
                }
                break;
            case NotificationType.nextDuel:
                if (mainScreen)
                {
                    // StartsIn arrives as a string and is parsed as an int, so a non-numeric value
                    // throws FormatException out of Handle.
                    mainScreen.nextDuelTimeUpdater.SetDateTime(int.Parse(((NextDuelNotificationEvent)notificationEvent).StartsIn));
                }
                break;
            case NotificationType.duelResult:
            case NotificationType.duelRequestExpired:
                // Both duel outcomes remove the accepted duel for the event's FriendId and then
                // request the duel list again.
                Game.Duels.Data.RemoveAccepted(((NotificationEvent)notificationEvent).FriendId);
                Game.Duels.GetDuelList();
                break;
            // debug and arenaClosed do nothing; listing them keeps them out of the default branch.
            case NotificationType.debug:
            case NotificationType.arenaClosed:
                break;
            default:
                // Any other type refreshes the friendship list.
                Game.Friends.GetFriendshipList();
                break;
        }
    }

    /// <summary>
    /// The mode and battle connection are set before the scene named in the connection data is
    /// loaded.
    /// </summary>
    private static void StartBattle(string battleId, ConnectionData connData)
    {
        ZBGameController.Mode = GameMode.Multiplayer;
        BCManager.Init(battleId, connData.Host, connData.Port);
        Application.LoadLevel(connData.Map);
    }
}
