/*
 * Static entry point for notifications. On first use of the class, its static constructor builds
 * the local and remote services through their factories, applies the enabled flag saved in
 * PlayerPrefs to both, and hooks logging handlers to their events. Callers read and change the
 * enabled state, and post, schedule or cancel local notifications, through static methods that
 * forward to the local service. The remote service is reached here only for its enabled state and
 * its events.
 */
using System;
using UnityEngine;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;

namespace WelbeVel.Notifications
{
    public class NotificationManager
    {
        #region Class variables

        /// <summary>
        /// PlayerPrefs key for the persisted enabled flag, which the setter writes as 0 or 1.
        /// </summary>
        private const string _isEnabledPrefKey = "Notification_Manager_Enabled";
        /// <summary>
        /// Used when the key has never been written, so notifications start out enabled.
        /// </summary>
        private const int _defaultEnabledState = 1;

        private static LocalNotificationFactory _localNotificationFactory;
        private static RemoteNotificationFactory _remoteNotificationFactory;

        private static ILocalNotification _localNotificationService;
        private static IRemoteNotification _remoteNotificationService;

        private static bool _isInitialized;
        #endregion End class variables

        #region Constructors and Finalizers

        /// <summary>
        /// Runs once, before the first static member is used. Both services must exist before
        /// SetServicesEnabledState, which calls them without a null check; RegisterEvents does
        /// check for null.
        /// </summary>
        static NotificationManager()
        {
            _localNotificationFactory = new LocalNotificationFactory();
            _remoteNotificationFactory = new RemoteNotificationFactory();

            _localNotificationService = _localNotificationFactory.GetNotificationService();
            _remoteNotificationService = _remoteNotificationFactory.GetNotificationService();

            // Example: on a first run the pref is missing and GetInt returns 1, so both services
            // are enabled. After SetEnabledState(false), the saved 0 disables them on later
            // launches.
            SetServicesEnabledState(IsEnabled);
            RegisterEvents();
		}

        ~NotificationManager()
        {
            UnregisterEvents();
        }
        #endregion

        #region NotificationService static methods

        public static void SetEnabledState(bool isEnabled)
        {
            // The preference is written before the services are updated. Passing false also makes
            // the local service cancel all scheduled notifications.
            IsEnabled = isEnabled;
            SetServicesEnabledState(isEnabled);
        }

        public static bool GetEnabledState()
        {
            return IsEnabled;
        }
        #endregion

        #region ILocalNotification static methods

        public static NotificationBuilder CreateNotification()
        {
            // Returns a new builder on each call.
            return new NotificationBuilder();
        }

        public static void PostLocalNotification(Notification notification)
        {
            _localNotificationService.PostLocalNotification(notification);
        }

        public static void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            _localNotificationService.ScheduleNotification(dateTime, notification);
        }

        public static void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
        {
            _localNotificationService.ScheduleRepeatingNotification(dateTime, interval, notification);
        }

        public static void CancelNotification(string notificationID)
        {
            _localNotificationService.CancelNotification(notificationID);
        }

        public static void CancelAllNotifications()
        {
            _localNotificationService.CancelAllNotifications();
        }
        #endregion

        #region Class Helper Methods

        /// <summary>
        /// Each handler is added once, from the static constructor, and UnregisterEvents removes
        /// the same set.
        /// </summary>
        private static void RegisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister += OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent += OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent += OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent += OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent += OnLocalNotificationReceivedEvent;
            }
        }

        private static void UnregisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister -= OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent -= OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent -= OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent -= OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent -= OnLocalNotificationReceivedEvent;
            }
        }

        private static void SetServicesEnabledState(bool isEnabled)
        {
            _localNotificationService.SetEnabledState(isEnabled);
            _remoteNotificationService.SetEnabledState(isEnabled);
        }

        /// <summary>
        /// These handlers only write to the log and change no state.
        /// </summary>
        private static void OnRemoteNotificationReceivedEvent(Notification notification)
        {
			Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        private static void OnRemoteNotificationClickedEvent(Notification notification)
        {
			Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        private static void OnRemoteFinishedRegister(string deviceToken, string error)
        {
			Debug.Log("OnRemoteNotificationReceivedEvent - devicetoken : " + deviceToken + " || error : " + error);
        }

        private static void OnLocalNotificationReceivedEvent(Notification notification)
        {
			Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        private static void OnLocalNotificationClickedEvent(Notification notification)
        {
			Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        private static bool IsEnabled
        {
            get
            {
                int storedValue = PlayerPrefs.GetInt(_isEnabledPrefKey, _defaultEnabledState);

                // Any nonzero stored value counts as enabled, so both 1 and 5 read as true, though
                // the setter writes only 0 or 1.
                return (storedValue == 0 ? false : true);
            }

            set
            {
                PlayerPrefs.SetInt(_isEnabledPrefKey, (value == false) ? 0 : 1);
            }
        }
        #endregion
    }
}
