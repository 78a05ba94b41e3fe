/*
 * Queues achievement notifications and plays them one at a time on a registered
 * AchievementNotification. Show only adds to the static queue, so items queued before any UI
 * registers simply wait. SubscribeUI starts a polling coroutine on the UI component. Each frame,
 * if nothing is showing, it dequeues one item and passes it to the UI. isShowing is set on
 * hand-over and cleared when the UI raises OnFinishedShowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Achievements
{
    public class NotificationData
    {
        public readonly string Name;
        public readonly Sprite Icon;

        public NotificationData(string name, Sprite icon)
        {
            Name = name;
            Icon = icon;
        }
    }


    public static class AchievementNotifier
    {
        public const string PrefabName = "Achievement Notification";

        private static AchievementNotification notificationUI;

        private static Queue<NotificationData> queue = new Queue<NotificationData>();

        private static bool isEnabled;
        private static bool isShowing = false;

        #region Public
        public static void SubscribeUI(AchievementNotification ui)
        {
            // Detaches any earlier UI first, so only the newest subscriber gets the finished
            // callback.
            CleanUp();

            isEnabled = true;
            // Reset so that a notification left unfinished on an earlier UI does not hold up the
            // queue.
            isShowing = false;

            notificationUI = ui;
            notificationUI.OnFinishedShowing += NotificationUI_OnFinishedShowing;
            notificationUI.StartCoroutine(Update());
        }

        public static void Show(string name, Sprite icon)
        {
            NotificationData data = new NotificationData(name, icon);

            queue.Enqueue(data);
        }
        #endregion

        #region Private
        private static void CleanUp()
        {
            if(notificationUI == null)
            {
                return;
            }

            isEnabled = false;

            notificationUI.StopCoroutine(Update());

            notificationUI.OnFinishedShowing -= NotificationUI_OnFinishedShowing;
            notificationUI = null;
        }
        #endregion

        #region Events
        private static void NotificationUI_OnFinishedShowing()
        {
            isShowing = false;
        }

        private static bool HasQueue()
        {
            return queue.Count > 0;
        }

        private static IEnumerator Update()
        {
            // Loops until CleanUp sets isEnabled to false.
            while (isEnabled)
            {
                // Do this while eneabled

                // Do the update circuit
                if(!isShowing && HasQueue())
                {
                    isShowing = true;
                    NotificationData data = queue.Dequeue();

                    // do the animation

                    notificationUI.Init(data);
                }
                // Yielding null checks the queue once per frame.
                yield return null;
            }
        }
        #endregion
    }
}
