/*
 * Adapts the VoxelBusters native notification service to the project's local notification
 * interfaces. The constructor subscribes to the plugin's static launch and receive events and
 * registers alert, badge and sound types. Incoming plugin notifications are converted and raised
 * again as Notification events. Posting and scheduling are gated by an enabled flag, which is
 * false until SetEnabledState is called; cancelling is never gated.
 */
using System;
using WelbeVel.Notifications.Api;
using VoxelBusters.NativePlugins;
using UnityEngine;

namespace WelbeVel.Notifications.Impl
{
    public class VoxelBustersLocalNotification : ILocalNotification, INotificationService
    {
        /// <summary>
        /// Raised from the plugin's launch-with-local-notification event, after conversion.
        /// </summary>
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;

        private bool _isEnabled;

        #region Constructors and Finalizers

        public VoxelBustersLocalNotification()
        {
            NotificationService.DidLaunchWithLocalNotificationEvent += OnDidLaunchWithLocalNotificationEvent;
            NotificationService.DidReceiveLocalNotificationEvent += OnDidReceiveLocalNotificationEvent;

            NPBinding.NotificationService.RegisterNotificationTypes(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);

            NotificationType enabledNotificationType = NPBinding.NotificationService.EnabledNotificationTypes();
            // This is for diagnosis only; the returned types are logged and not stored.
            Debug.Log("enabledNotificationType : " + enabledNotificationType);
        }

        ~VoxelBustersLocalNotification()
        {
            NotificationService.DidLaunchWithLocalNotificationEvent -= OnDidLaunchWithLocalNotificationEvent;
            NotificationService.DidReceiveLocalNotificationEvent -= OnDidReceiveLocalNotificationEvent;
        }
        #endregion

        #region Unity notification event handlers

        private void OnDidReceiveLocalNotificationEvent(CrossPlatformNotification crossPlatfomNotification)
        {
            // Conversion happens only when someone listens, so a notification with no subscribers
            // is dropped without work.
            if (OnNotificationReceivedEvent != null)
            {
                Notification notification = VoxelBusterConverter.Convert(crossPlatfomNotification);
                OnNotificationReceivedEvent(notification);
            }
        }

        private void OnDidLaunchWithLocalNotificationEvent(CrossPlatformNotification crossPlatfomNotification)
        {
            if (OnNotificationClickedEvent != null)
            {
                Notification notification = VoxelBusterConverter.Convert(crossPlatfomNotification);
                OnNotificationClickedEvent(notification);
            }
        }
        #endregion

        #region INotificationService

        public void SetEnabledState(bool isEnabled)
        {
            _isEnabled = isEnabled;

            // Disabling cancels everything already scheduled. By this point _isEnabled is already
            // false, which is fine because CancelAllNotifications does not check the flag.
            if (!isEnabled)
            {
                CancelAllNotifications();
            }
        }

        public bool GetEnabledState()
        {
            return _isEnabled;
        }
        #endregion

        #region ILocalNotification

        public void PostLocalNotification(Notification notification)
        {
            if (!CheckForEnabled())
            {
                return;
            }

            // No FireDate is set here, unlike ScheduleNotification, so the plugin receives
            // whatever fire date the conversion produced.
            CrossPlatformNotification xPlatNotification = VoxelBusterConverter.Convert(notification);
            NPBinding.NotificationService.ScheduleLocalNotification(xPlatNotification);
        }

        public void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            if (!CheckForEnabled())
            {
                return;
            }

            CrossPlatformNotification xPlatNotification = VoxelBusterConverter.Convert(notification);
            xPlatNotification.FireDate = dateTime;
            NPBinding.NotificationService.ScheduleLocalNotification(xPlatNotification);
        }

		public void ScheduleRepeatingNotification (DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
		{
			if (!CheckForEnabled ())
			{
				return;
			}

			CrossPlatformNotification xPlatNotification = VoxelBusterConverter.Convert(notification);
			xPlatNotification.FireDate = dateTime;
			// The fire date and the repeat interval are both set on the same object before the
			// single scheduling call.
			xPlatNotification.RepeatInterval = interval;
			NPBinding.NotificationService.ScheduleLocalNotification (xPlatNotification);
		}

        public void CancelNotification(string notificationID)
        {
            // Cancelling is not gated by the enabled flag, so notifications can still be removed
            // while disabled.
            NPBinding.NotificationService.CancelLocalNotification(notificationID);
        }

        public void CancelAllNotifications()
        {
            NPBinding.NotificationService.CancelAllLocalNotification();
        }

        /// <summary>
        /// Returns the flag and logs a warning when it is false, so a gated call returns silently
        /// apart from that log entry.
        /// </summary>
        private bool CheckForEnabled()
        {
            if (!_isEnabled)
            {
                Debug.LogWarning("Local notifications is disabled");
            }

            return _isEnabled;
        }
        #endregion
    }
}
