// Stand-in for VoxelBusters Native Plugins' notification centre: keeps scheduled local notifications and lets the host fire them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RepeatInterval = WelbeVel.Notifications.Api.NotificationRepeatInterval;

namespace VoxelBusters.NativePlugins
{
    [Flags]
    public enum NotificationType
    {
        None = 0,
        Badge = 1,
        Sound = 2,
        Alert = 4
    }

    public class CrossPlatformNotification
    {
        public string AlertBody;
        public DateTime FireDate;
        public RepeatInterval RepeatInterval;
        public string SoundName;
        public IDictionary UserInfo;
        public AndroidSpecificProperties AndroidProperties;
        public iOSSpecificProperties iOSProperties;

        /// <summary>
        /// The id kept in UserInfo under "np-notification-identifier", or null.
        /// </summary>
        public string GetNotificationID()
        {
            return UserInfo == null ? null : UserInfo["np-notification-identifier"] as string;
        }

        public class AndroidSpecificProperties
        {
            public int BadgeCount;
            public string ContentTitle;
            public string TickerText;
            public string Tag;
            public string LargeIcon;
        }

        public class iOSSpecificProperties
        {
            public string AlertAction;
            public bool HasAction;
            public int BadgeCount;
            public string LaunchImage;
        }
    }

    public static class NPBinding
    {
        public static NotificationService NotificationService
        {
            get { return NotificationService.instance; }
        }
    }

    /// <summary>
    /// The device's notification centre. Nothing fires by itself: the host calls AdvanceTo,
    /// DeliverRemoteNotification and the Launch* methods.
    /// </summary>
    public class NotificationService
    {
        public const string DeviceToken = "stand-in-device-token";

        public static event Action<CrossPlatformNotification> DidLaunchWithLocalNotificationEvent;
        public static event Action<CrossPlatformNotification> DidReceiveLocalNotificationEvent;
        public static event Action<CrossPlatformNotification> DidLaunchWithRemoteNotificationEvent;
        public static event Action<CrossPlatformNotification> DidReceiveRemoteNotificationEvent;
        public static event Action<string, string> DidFinishRegisterForRemoteNotificationEvent;

        internal static readonly NotificationService instance = new NotificationService();
        private static readonly List<CrossPlatformNotification> _scheduled = new List<CrossPlatformNotification>();
        private static NotificationType _enabledTypes;

        private NotificationService()
        {
        }

        /// <summary>
        /// Host-side: the local notifications waiting to fire.
        /// </summary>
        public static IReadOnlyList<CrossPlatformNotification> Scheduled
        {
            get { return _scheduled; }
        }

        /// <summary>
        /// Host-side: true between RegisterForRemoteNotifications and UnregisterForRemoteNotifications.
        /// </summary>
        public static bool IsRegisteredForRemoteNotifications { get; private set; }

        public void RegisterNotificationTypes(NotificationType types)
        {
            _enabledTypes = types;
        }

        public NotificationType EnabledNotificationTypes()
        {
            return _enabledTypes;
        }

        public void ScheduleLocalNotification(CrossPlatformNotification notification)
        {
            _scheduled.Add(notification);
        }

        public void CancelLocalNotification(string notificationID)
        {
            _scheduled.RemoveAll(n => n.GetNotificationID() == notificationID);
        }

        public void CancelAllLocalNotification()
        {
            _scheduled.Clear();
        }

        /// <summary>
        /// Answers at once with DeviceToken and no error.
        /// </summary>
        public void RegisterForRemoteNotifications()
        {
            IsRegisteredForRemoteNotifications = true;
            if(DidFinishRegisterForRemoteNotificationEvent != null)
            {
                DidFinishRegisterForRemoteNotificationEvent(DeviceToken, null);
            }
        }

        public void UnregisterForRemoteNotifications()
        {
            IsRegisteredForRemoteNotifications = false;
        }

        /// <summary>
        /// Host-side: the time is now <paramref name="now"/>. Each notification due by then is
        /// received once, oldest first; a repeating one moves on by its interval until it is after
        /// now, any other is removed.
        /// </summary>
        public static void AdvanceTo(DateTime now)
        {
            foreach(CrossPlatformNotification notification in _scheduled.Where(n => n.FireDate <= now).OrderBy(n => n.FireDate).ToList())
            {
                Raise(DidReceiveLocalNotificationEvent, notification);
                TimeSpan interval = Interval(notification.RepeatInterval);
                if(interval > TimeSpan.Zero)
                {
                    while(notification.FireDate <= now)
                    {
                        notification.FireDate += interval;
                    }
                }
                else
                {
                    _scheduled.Remove(notification);
                }
            }
        }

        /// <summary>
        /// Host-side: a push notification arrives while the game runs.
        /// </summary>
        public static void DeliverRemoteNotification(CrossPlatformNotification notification)
        {
            Raise(DidReceiveRemoteNotificationEvent, notification);
        }

        /// <summary>
        /// Host-side: the game was launched by tapping a local notification.
        /// </summary>
        public static void LaunchWithLocalNotification(CrossPlatformNotification notification)
        {
            Raise(DidLaunchWithLocalNotificationEvent, notification);
        }

        /// <summary>
        /// Host-side: the game was launched by tapping a push notification.
        /// </summary>
        public static void LaunchWithRemoteNotification(CrossPlatformNotification notification)
        {
            Raise(DidLaunchWithRemoteNotificationEvent, notification);
        }

        /// <summary>
        /// Host-side: drops every subscriber, scheduled notification, enabled type and registration.
        /// </summary>
        public static void Reset()
        {
            DidLaunchWithLocalNotificationEvent = null;
            DidReceiveLocalNotificationEvent = null;
            DidLaunchWithRemoteNotificationEvent = null;
            DidReceiveRemoteNotificationEvent = null;
            DidFinishRegisterForRemoteNotificationEvent = null;
            _scheduled.Clear();
            _enabledTypes = NotificationType.None;
            IsRegisteredForRemoteNotifications = false;
        }

        private static TimeSpan Interval(RepeatInterval interval)
        {
            switch(interval)
            {
                case RepeatInterval.MINUTE:
                    return TimeSpan.FromMinutes(1);
                case RepeatInterval.WEEK:
                    return TimeSpan.FromDays(7);
                default:
                    return TimeSpan.Zero;
            }
        }

        private static void Raise(Action<CrossPlatformNotification> handler, CrossPlatformNotification notification)
        {
            if(handler != null)
            {
                handler(notification);
            }
        }
    }
}
