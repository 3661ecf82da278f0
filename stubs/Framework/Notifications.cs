// Stand-in for the host framework's notifications: observers register by notification name and
// the host sends a notification to the observers of its name.
using System;
using System.Collections.Generic;

namespace Ace.Core.Notifications
{
    public interface INotification
    {
        string Name { get; }

        object Body { get; }
    }

    public class Notification : INotification
    {
        public Notification(string name, object body)
        {
            Name = name;
            Body = body;
        }

        public string Name { get; }

        public object Body { get; }
    }

    public interface INotificationObserver
    {
        void ObserveNotification(INotification notification);
    }

    public interface INotificationObserverRegistry
    {
        void Register(string notificationName, INotificationObserver observer);

        void Unregister(string notificationName, INotificationObserver observer);

        void SendNotification(INotification notification);
    }

    public class NotificationObserverRegistry : INotificationObserverRegistry
    {
        private readonly Dictionary<string, List<INotificationObserver>> _observers = new Dictionary<string, List<INotificationObserver>>();

        public void Register(string notificationName, INotificationObserver observer)
        {
            if (!_observers.TryGetValue(notificationName, out var observers))
            {
                _observers[notificationName] = observers = new List<INotificationObserver>();
            }
            observers.Add(observer);
        }

        public void Unregister(string notificationName, INotificationObserver observer)
        {
            if (_observers.TryGetValue(notificationName, out var observers))
            {
                observers.Remove(observer);
            }
        }

        /// <summary>
        /// Observers may register or unregister while they observe, so a copy is walked.
        /// </summary>
        public void SendNotification(INotification notification)
        {
            if (_observers.TryGetValue(notification.Name, out var observers))
            {
                foreach (var observer in observers.ToArray())
                {
                    observer.ObserveNotification(notification);
                }
            }
        }
    }

    /// <summary>
    /// One handler per notification name; adding a name again replaces its handler.
    /// </summary>
    public class NotificationMap
    {
        private readonly Dictionary<string, Action<INotification>> _handlers = new Dictionary<string, Action<INotification>>();

        public int Count => _handlers.Count;

        public IEnumerable<string> Keys => _handlers.Keys;

        public void Add(string notificationName, Action<INotification> handler)
        {
            _handlers[notificationName] = handler;
        }

        public void HandleNotification(INotification notification)
        {
            if (_handlers.TryGetValue(notification.Name, out var handler))
            {
                handler(notification);
            }
        }
    }
}
