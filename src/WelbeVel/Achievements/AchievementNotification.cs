/*
 * Displays one achievement notification at a time for AchievementNotifier. Init fills in the text
 * and icon, then runs a show, wait and hide sequence. After that it raises OnFinishedShowing so
 * the notifier can pass on the next item. On Start the component registers itself with
 * AchievementNotifier, replacing any earlier registration.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Achievements
{
    public class AchievementNotification : MonoBehaviour
    {
        // Animations 
        public const string ShowName = "ShowNotification";
        public const string HideName = "HideNotification";

        public const float WaitTime = 3.0f;

        [SerializeField]
        private Text nameLabel;
        [SerializeField]
        private Image iconImage;
        [SerializeField]
        private Animator animator;


        // Events
        public event Action OnFinishedShowing;

        /// <summary>
        /// Built once and reused as the three-second hold for every notification.
        /// </summary>
        private WaitForSeconds waitTime = new WaitForSeconds(WaitTime);

        public void Init(NotificationData data)
        {
            // Null data still raises OnFinishedShowing, so the notifier's showing flag is cleared
            // and the queue keeps moving.
            if (data == null)
            {
                Finished();
                return;
            }

            Debug.Log(data.Name);
            Debug.Log(data.Icon);
            SetName(data.Name);
            SetIcon(data.Icon);

            StartCoroutine(StartAnimation());
        }

        #region Unity Calls
        void Start()
        {
            // Subscribe to the Public Class
            AchievementNotifier.SubscribeUI(this);
        }

        #endregion

        IEnumerator StartAnimation()
        {
            Show();
            yield return waitTime;

            Hide();
            // The hide animation gets half a second before Finished lets the notifier start the
            // next item, so each notification takes about 3.5 seconds.
            yield return new WaitForSeconds(0.5f);
            
            Finished();
        }

        #region Animations
        private void Show()
        {
            PlayAnimation(ShowName);
        }
        private void Hide()
        {
            PlayAnimation(HideName);
        }
        private void PlayAnimation(string name)
        {
            if(animator == null)
            {
                return;
            }
            animator.Play(name);
        }
        #endregion

        #region Events
        private void Finished()
        {
            if(OnFinishedShowing != null)
            {
                OnFinishedShowing();
            }
        }
        #endregion

        #region setters
        private void SetName(string name)
        {
            if(nameLabel == null)
            {
                return;
            }

            // For example, a name of Chef produces "You've just earned the Chef Achievement!".
            nameLabel.text = string.Format("You've just earned the {0} Achievement!",  name);
        }

        private void SetIcon(Sprite sprite)
        {
            if (iconImage == null)
            {
                return;
            }

            iconImage.sprite = sprite;
        }
        #endregion
    }
}
