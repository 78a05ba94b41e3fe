/*
 * Adapts the VoxelBusters remote notification service. The constructor subscribes to the plugin's
 * static registration, launch and receive events and raises them again, converting plugin
 * notifications to Notification. Registering and unregistering with the platform are gated by an
 * enabled flag, which is false until SetEnabledState is called.
 */
using System;
using WelbeVel.Notifications.Api;
using VoxelBusters.NativePlugins;
using UnityEngine;

namespace WelbeVel.Notifications.Impl
{
    public class VoxelBustersRemoteNotification : INotificationService, IRemoteNotification
    {
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;
        /// <summary>
        /// Receives the device token and the error string exactly as the plugin reports them.
        /// </summary>
        public event Action<string, string> OnFinishedRegister;

        private bool _isEnabled;

        #region Constructors and Finalizers

        public VoxelBustersRemoteNotification()
        {
            NotificationService.DidFinishRegisterForRemoteNotificationEvent += OnDidFinishRegisterForRemoteNotificationEvent;
            NotificationService.DidLaunchWithRemoteNotificationEvent += OnDidLaunchWithRemoteNotificationEvent;
            NotificationService.DidReceiveRemoteNotificationEvent += OnDidReceiveRemoteNotificationEvent;
        }

        ~VoxelBustersRemoteNotification()
        {
            NotificationService.DidFinishRegisterForRemoteNotificationEvent -= OnDidFinishRegisterForRemoteNotificationEvent;
            NotificationService.DidLaunchWithRemoteNotificationEvent -= OnDidLaunchWithRemoteNotificationEvent;
            NotificationService.DidReceiveRemoteNotificationEvent -= OnDidReceiveRemoteNotificationEvent;
        }

        #endregion
        #region Unity notification event handlers

        private void OnDidReceiveRemoteNotificationEvent(CrossPlatformNotification crossPlatfomNotification)
        {
            // As in the launch handler, conversion happens only when there are listeners.
            if (OnNotificationReceivedEvent != null)
            {
                Notification notification = VoxelBusterConverter.Convert(crossPlatfomNotification);
                OnNotificationReceivedEvent(notification);
            }
        }

        private void OnDidLaunchWithRemoteNotificationEvent(CrossPlatformNotification crossPlatfomNotification)
        {
            if (OnNotificationClickedEvent != null)
            {
                Notification notification = VoxelBusterConverter.Convert(crossPlatfomNotification);
                OnNotificationClickedEvent(notification);
            }
        }

        private void OnDidFinishRegisterForRemoteNotificationEvent(string deviceToken, string error)
        {
            if (OnFinishedRegister != null)
            {
                OnFinishedRegister(deviceToken, error);
            }
        }
        #endregion

        #region INotificationService

        /// <summary>
        /// Unlike the local service, disabling here does not unregister or cancel anything. It only
        /// blocks later register and unregister calls.
        /// </summary>
        public void SetEnabledState(bool isEnabled)
        {
            _isEnabled = isEnabled;
        }

        public bool GetEnabledState()
        {
            return _isEnabled;
        }
        #endregion

        #region IRemoteNotification

        public void RegisterForRemoteNotifications()
        {
            if (!CheckForEnabled())
            {
                return;
            }

            NPBinding.NotificationService.RegisterForRemoteNotifications();
        }

        /// <summary>
        /// This call is also gated, so while the service is disabled it is skipped and any existing
        /// registration stays in place.
        /// </summary>
        public void UnRegisterForRemoteNotifiations()
        {
            if (!CheckForEnabled())
            {
                return;
            }

            NPBinding.NotificationService.UnregisterForRemoteNotifications();
        }

        private bool CheckForEnabled()
        {
            if (!_isEnabled)
            {
                Debug.LogWarning("Remote notifications is disabled");
            }

            return _isEnabled;
        }
        #endregion
    }
}
