/*
 * Shows one AchievementCollection's progress as a sticker image, a progress line and a hint text,
 * and plays one-time tier animations. On enable it subscribes to the collection and calls Init so
 * that Current is set. It then caches the collection name and current tier, works out completion
 * and starts the CheckForAnimation coroutine. Flags for which tier animations have played are
 * saved in PlayerPrefs under the animation name plus the collection name. Collection events update
 * the cached tier and the completion flag but do not redraw anything; the shown image and text
 * change only on enable or when ChangeImage is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Achievements
{
    public class AchievementCollectionUI : MonoBehaviour
    {

        #region Animation
        // {prefs} Should be unique,
        public const string ExpertAnimation = "sticker_level1";
        public const string MasterAnimation = "sticker_level2_3";
        public const string ChampionAnimation = "sticker_level3";

        /// <summary>
        /// PlayerPrefs stores no bool, so 0 means not yet shown and any other value means shown.
        /// The key includes collectionName, which OnEnable sets before the coroutine reads it;
        /// before that the key would be the animation name alone.
        /// </summary>
        private bool ShowedExpertAnimation
        {
            get { return PlayerPrefs.GetInt(ExpertAnimation + collectionName, 0) == 0 ? false : true; }
            set { PlayerPrefs.SetInt(ExpertAnimation + collectionName, value == false ? 0 : 1); }
        }

        private bool ShowedMasterAnimation
        {
            get { return PlayerPrefs.GetInt(MasterAnimation + collectionName, 0) == 0 ? false : true; }
            set { PlayerPrefs.SetInt(MasterAnimation + collectionName, value == false ? 0 : 1); }
        }

        private bool ShowedChampionAnimation
        {
            get { return PlayerPrefs.GetInt(ChampionAnimation + collectionName, 0) == 0 ? false : true; }
            set { PlayerPrefs.SetInt(ChampionAnimation + collectionName, value == false ? 0 : 1); }
        }
        #endregion

        [SerializeField]
        private AchievementCollection collection;
        /// <summary>
        /// Optional; PlayEffect does nothing when no particle system is assigned.
        /// </summary>
        [SerializeField]
        private ParticleSystem effect;
        [SerializeField]
        private Image image;
        [SerializeField]
        private Text identifier;
        [SerializeField]
        private Text description;

        /// <summary>
        /// Cached from the collection on enable and used in the PlayerPrefs keys above.
        /// </summary>
        private string collectionName;
        /// <summary>
        /// The tier the texts describe. It is taken from collection.Current on enable and replaced
        /// whenever the collection raises OnCurrentChangedEvent.
        /// </summary>
        private Achievement current;

        /// <summary>
        /// True when every non-null tier is unlocked; recomputed on enable and on each unlock
        /// event.
        /// </summary>
        private bool isCompleted;

        // Animator
        private Animator animator;

        // Called externally sometimes. not really recommended - (It is being called at the CollectionUI level :) 
        public void ChangeImage()
        {
            // lets set the image where we have to

            int index = collection.GetCurrentIndex();

            // GetCurrentIndex points one past the highest unlocked tier, clamped to the last tier.
            // With three tiers and only the first unlocked it is 1; with all three unlocked it is
            // 2. At 0 or below, the current tier's revealed sprite is shown.
            if(index > 0)
            {
                Achievement prev = collection.Achievements[index - 1];

                bool isCollectionCompleted = collection.IsCompleted();

                // While the collection is incomplete, the sticker shows the last unlocked tier's
                // sprite. Once it is complete, it shows the cached current tier's unlocked sprite.
                if (!isCollectionCompleted && prev.IsUnlocked)
                {
                    UpdateImage(prev.UnlockedImage);
                }
                if (isCollectionCompleted)
                {
                    UpdateImage(current.UnlockedImage);
                }
            }
            else
            {
                UpdateImage(current.RevealedImage);
            }

            // The text uses the completion flag cached by CheckForCompleted, not the fresh
            // IsCompleted result read above.
            UpdateText(isCompleted);
        }

        public void PlayEffect()
        {
            if (effect != null)
            {
                effect.Play(true); // The True is for Children in the particle system
            }
        }

        #region Unity Calls
        void Awake()
        {
            // PlayAnimation needs this Animator on the same GameObject and does not check it for
            // null.
            animator = GetComponent<Animator>();
        }
        #endregion

        #region Animation
        /// <summary>
        /// We will check here for the animation.
        /// </summary>
        private IEnumerator CheckForAnimation()
        {
            // Get Index
            int currentIndex = collection.GetCurrentIndex();

            // Runs once per enable. At index 0 no earlier tier applies, so only the revealed
            // sprite is set and no animation plays.
            if(currentIndex > 0)
            {
                // prev is the tier just below the current index. Nothing happens unless that tier
                // is unlocked.
                Achievement prev = collection.Achievements[currentIndex - 1];
                // There is a previous achievement that is completed

                if(prev.IsUnlocked)
                {
                    // there is a current cached achievement, so we need to look for any type of animation to play
                    switch(currentIndex)
                    {
                        // Index 1 means the first tier is unlocked. The expert animation plays the
                        // first time only, and later enables just show that tier's unlocked
                        // sprite. Indexes above 2 match no case and change nothing.
                        case 1:
                            {
                                // When this is the second achievement (index : 1)

                                if (!ShowedExpertAnimation)
                                {
                                    // We need to play the first animation
                                    PlayAnimation(ExpertAnimation);
                                    // The flag is saved as soon as the animation starts, so
                                    // disabling during the wait does not replay it next time.
                                    ShowedExpertAnimation = true;

                                    yield return new WaitForSeconds(1.0f); // wait a bit
                                }
                                else
                                {
                                    // Set the image to the second
                                    UpdateImage(prev.UnlockedImage);
                                }

                                break;
                            }

                        // With three tiers, index 2 comes up both while the third tier is in
                        // progress and once all are done, because the index clamps at the last
                        // tier. Completion picks the branch.
                        case 2:
                            {
                                // When this is the third achievement (index : 2)
                                bool isCollectionCompleted = collection.IsCompleted();

                                if(!isCollectionCompleted)
                                {
                                    if(!ShowedMasterAnimation)
                                    {
                                        // Shows the sprite of the tier two below the current one
                                        // (index 0) for a second, then plays the master animation.
                                        int beforePrevIndex = currentIndex - 2;
                                        Achievement beforePrev = collection.Achievements[beforePrevIndex];

                                        UpdateImage(beforePrev.UnlockedImage);
                                        yield return new WaitForSeconds(1.0f);
                                        
                                        PlayAnimation(MasterAnimation);
                                        ShowedMasterAnimation = true;

                                        yield return new WaitForSeconds(1.0f);
                                    }
                                    else
                                    {
                                        UpdateImage(prev.UnlockedImage);
                                    }
                                }

                                // A completed collection skips the block above and comes straight
                                // here.
                                if (isCollectionCompleted)
                                {
                                    if(!ShowedChampionAnimation)
                                    {
                                        // Here the index is 1, the same tier as prev, whose sprite
                                        // is shown for a second before the champion animation.
                                        int beforePrevIndex = currentIndex - 1;
                                        Achievement beforePrev = collection.Achievements[beforePrevIndex];

                                        UpdateImage(beforePrev.UnlockedImage);
                                        yield return new WaitForSeconds(1.0f);

                                        PlayAnimation(ChampionAnimation);
                                        ShowedChampionAnimation = true;

                                        yield return new WaitForSeconds(1.0f);
                                    }
                                    else
                                    {
                                        // set the image to the last one straight forward
                                        UpdateImage(current.UnlockedImage);
                                    } 
                                }
                                break;
                            }
                    }

                }
            }
            else
            {
                // Just set the revealed Sprite
                UpdateImage(current.RevealedImage);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Returns before subscribing when no collection is assigned; OnDisable checks the same, so
        /// subscribe and unsubscribe stay paired.
        /// </summary>
        void OnEnable()
        {
            if(collection == null)
            {
                return;
            }

            collection.OnUnlockedEvent += OnAchievementUnlocked;
            collection.OnValueChangedEvent += OnAchievementValueChanged;
            collection.OnCurrentChangedEvent += OnCurrentChanged;

            // Init has to run before Current is read below, because Current is only set by the
            // collection's index computation.
            collection.Init();

            // This must be set before the coroutine starts, because the animation flags'
            // PlayerPrefs keys are built from it.
            collectionName = collection.Name;
            current = collection.Current;
            CheckForCompleted();
            
            // Set Text
            UpdateText(isCompleted);

            // Start checking for animation
            StartCoroutine(CheckForAnimation());
        }

        void OnDisable()
        {
            if(collection == null)
            {
                return;
            }

            collection.OnUnlockedEvent -= OnAchievementUnlocked;
            collection.OnValueChangedEvent -= OnAchievementValueChanged;
            collection.OnCurrentChangedEvent -= OnCurrentChanged;
        }
        #endregion

        #region Private
        /// <summary>
        /// A null sprite leaves the image as it is rather than clearing it.
        /// </summary>
        private void UpdateImage(Sprite sprite)
        {
            if(image == null || sprite == null)
            {
                return;
            }
               
            image.sprite = sprite;
        }
        /// <summary>
        /// Example: a collection named Soup with the current tier at 3 of 5 steps gives the
        /// identifier "Soup 3/5" and the description "Complete 2 more Soup dish to become a"
        /// followed by the tier's name. Once complete, the identifier is just "Soup" and the
        /// description is "Well done!".
        /// </summary>
        private void UpdateText(bool isCompleted)
        {
            string name = current.Name;
            string collectionName = collection.Name;
            int currentCount = current.CurrentStep;
            int maxCount = current.TotalSteps;
            int upcoming = maxCount - currentCount;

            if (!isCompleted)
            {
                SetIdentifierText(collectionName, currentCount, maxCount);
                SetDescriptionText(upcoming, collectionName, name);
            }
            if (isCompleted)
            {
                SetIdentifierText(collectionName);
                SetDescriptionText();
            }
        }

        /// <summary>
        /// In case a value has changed in an achievement.
        /// Check if the collection has been completed. if it the Chef indication
        /// On the achievement should change to the Total achievement rather than the upcoming achievement.
        /// </summary>
        private void CheckForCompleted()
        {
            if(collection == null)
            {
                return;
            }
            Achievement[] achievements = collection.Achievements;

            if(achievements == null)
            {
                return;
            }

            // Null tiers are skipped rather than counted as locked, so an empty or all-null list
            // counts as completed.
            int length = achievements.Length;
            bool result = true;
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    Achievement achievement = achievements[i];
                    if(achievement != null)
                    {
                        if (!achievement.IsUnlocked)
                        {
                            result = false;
                        }
                    }
                }
            }

            isCompleted = result;
        }
        #endregion

        #region Events
        /// <summary>
        /// Only logs the tier and its step; nothing on screen is refreshed.
        /// </summary>
        private void OnAchievementValueChanged(object obj)
        {
            Achievement achievement = obj as Achievement;

            Debug.Log("OnAchievementValueChanged - achievement : " + achievement.Id + " value : " + achievement.CurrentStep);
        }

        /// <summary>
        /// Only recomputes isCompleted, so the image and text catch up on the next ChangeImage call
        /// or enable.
        /// </summary>
        private void OnAchievementUnlocked(object obj)
        {
            Achievement achievement = obj as Achievement;

            Debug.Log("OnAchievementUnlocked - achievement : " + achievement.Id);

            CheckForCompleted();
        }

        /// <summary>
        /// Keeps the cached tier in step with the collection, so later text describes the new tier.
        /// </summary>
        private void OnCurrentChanged(Achievement achievement)
        {
            //achievement has completed, so we want to move on to the next one
            current = achievement;
        }
        #endregion

        #region Setters
        private void SetIdentifierText(string name)
        {
            if (identifier == null)
            {
                return;
            }

            identifier.text = string.Format("{0}", name);
        }

        private void SetIdentifierText(string name, int current, int max)
        {
            if(identifier == null)
            {
                return;
            }

            identifier.text = string.Format("{0} {1}/{2}", name, current, max);
        }

        private void SetDescriptionText()
        {
            if(description == null)
            {
                return;
            }

            description.text = string.Format("Well done!");
        }

        private void SetDescriptionText(int upcoming, string name, string title)
        {
            if (description == null)
            {
                return;
            }

            description.text = string.Format("Complete {0} more {1} dish to become a {2}", upcoming, name, title);
        }
        #endregion

        #region Test
        /// <summary>
        /// These inspector context-menu entries play each animation for testing and leave the
        /// PlayerPrefs flags untouched.
        /// </summary>
        [ContextMenu("Test Expert")]
        private void PlayExpertAnimation()
        {
            PlayAnimation(ExpertAnimation);
        }

        [ContextMenu("Test Master")]
        private void PlayMasterAnimation()
        {
            PlayAnimation(MasterAnimation);
        }

        [ContextMenu("Test Champion")]
        private void PlayChampionAnimation()
        {
            PlayAnimation(ChampionAnimation);
        }

        /// <summary>
        /// Plays an Animator state by name, using the Animator found in Awake.
        /// </summary>
        private void PlayAnimation(string name)
        {
            animator.Play(name);
        }
        #endregion
    }
}
