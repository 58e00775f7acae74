/*
 * Store of server notifications for the whole process, kept in one static list in arrival order.
 * NotificationFilter fills it through the internal Add. Callers read All or filter by name, then
 * remove one item, all items with a given name, or everything. Entries stay in the list until
 * Remove or Clear is called.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace com.VelteRel.Web
{
    public static class WebNotifications
    {
        private static readonly List<IWebNotification> __notifications = new List<IWebNotification>();


        [NotNull]
        public static IEnumerable<IWebNotification> All
        {
            // Returns the live list. A Remove, Add or Clear made while a caller enumerates it
            // breaks that enumeration.
            get { return __notifications; }
        }


        [NotNull]
        public static List<IWebNotification> GetWithName([NotNull] string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (name.Length == 0) throw new ArgumentException("Name can not be empty.", "name");
            
            // A fresh list, so callers can remove the matches while looping over the result.
            var result = new List<IWebNotification>();
            foreach (var item in __notifications)
            {
                if (item.Name == name)
                    result.Add(item);
            }
            
            return result;
        }

        public static void Remove([NotNull] IWebNotification notification)
        {
            if (notification == null) throw new ArgumentNullException("notification");

            // Removes only the first matching entry; an item added twice leaves one copy behind.
            __notifications.Remove(notification);
        }

        public static void Remove([NotNull] string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (name.Length == 0) throw new ArgumentException("Notification name can not be empty.", "name");

            __notifications.RemoveAll(n => n.Name == name);
        }

        public static void Clear()
        {
            __notifications.Clear();
        }


        internal static void Add([NotNull] IWebNotification notification)
        {
            if (notification == null) throw new ArgumentNullException("notification");

            __notifications.Add(notification);
        }
    }
}
