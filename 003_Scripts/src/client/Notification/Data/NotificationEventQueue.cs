/*
 * Buffers notification events in arrival order and lets callers look them up by type, test for
 * types, index them and remove them. Num counts events added since construction or the last Clear.
 * Only Add and Clear change Num, so Remove and both RemoveAll overloads shrink Count without
 * lowering it. The capacity given to the constructor only presizes the list, and Add still accepts
 * events once it is reached.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Data
{
    public class NotificationEventQueue : IData
    {
        public int Num { get; private set; }
        
        private List<NotificationEvent> _events;

        /// <summary>
        /// maxPending is only the initial capacity; a later RemoveAll() or Clear replaces the list
        /// with one of default capacity.
        /// </summary>
        public NotificationEventQueue(int maxPending)
        {
            Num = 0;
            _events = new List<NotificationEvent>(maxPending);
        }

        public void Add(NotificationEvent @event)
        {
            _events.Add(@event);
            Num++;
        }

        /// <summary>
        /// Returns the earliest added event of that type, or null if there is none.
        /// </summary>
        public NotificationEvent Get(NotificationType type)
        {
          return _events.Find(c => c.Type == type);
        }

        /// <summary>
        /// FindAll returns a new list, so removing items from the result leaves the queue
        /// unchanged.
        /// </summary>
        public List<NotificationEvent> GetAll(NotificationType type)
        {
            return _events.FindAll(c => c.Type == type);
        }

        /// <summary>
        /// Removes only the first occurrence and returns false when the event is absent.
        /// </summary>
        public bool Remove(NotificationEvent @event)
        {
            if (_events.Contains(@event))
            {
                return _events.Remove(@event);
            }
            return false;
        }

        /// <summary>
        /// Drops every event but keeps Num as it was; Clear resets both.
        /// </summary>
        public void RemoveAll()
        {
            _events = new List<NotificationEvent>();
        }

        /// <summary>
        /// Removes one occurrence of each listed event that is present; a null array does nothing,
        /// and events not in the queue are skipped.
        /// </summary>
        public void RemoveAll(params NotificationEvent[] @event)
        {
            if (@event != null)
            {
                for (int i = 0; i < @event.Length; i++)
                {
                    if (_events.Contains(@event[i]))
                    {
                        _events.Remove(@event[i]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true as soon as any listed type has an event; a null or empty array gives false.
        /// </summary>
        public bool HasLeastOneType(params NotificationType[] types)
        {
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    if (_events.Find(c => c.Type == types[i]) != null)
                    {
                        return true;
                    }
                }                
            }
            return false;
        }

        public bool HasType(NotificationType type)
        {
            return _events.Find(c => c.Type == type) != null;
        }

        public void Clear()
        {
            _events = new List<NotificationEvent>();
            Num = 0;
        }

        /// <summary>
        /// Returns null for indexes outside 0..Count-1 instead of throwing.
        /// </summary>
        public NotificationEvent this[int index]
        {
            get
            {
                if (index >= 0 && index < _events.Count)
                {
                    return _events[index];
                }
                return null;
            }
        }

        public int Count
        {
            get { return _events.Count; }
        }        
    }
}
