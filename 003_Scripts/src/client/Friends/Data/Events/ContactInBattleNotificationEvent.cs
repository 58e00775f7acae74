/*
 * Notification event with just a friend id, tagged contactInBattle so handlers can match it by
 * type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class ContactInBattleNotificationEvent : NotificationEvent
    {
        public ContactInBattleNotificationEvent(string friendId) : base(friendId, NotificationType.contactInBattle)
        {
        }
    }
}
