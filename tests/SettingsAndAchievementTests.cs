/*
 * Tests the settings and achievement features: the menu-animation toggle, recipe category filters
 * kept in FilterStorage, new-recipe markers and reminders, the achievement manager and its save
 * file, the unlock pop-up queue, collection badges, stats feeding achievements, and analytics
 * tracking of unlocks. AchievementsManager and AchievementNotifier keep static state, so
 * ResetAchievements replaces their private static fields by reflection and points saves at a file
 * under persistentDataPath before each achievement test. Achievements, collections and stats are
 * ScriptableObject instances whose private fields Ach, Col and Stat fill through Set, and Setup
 * registers them by activating an AchievementsSetup. Several tests build the same UI twice to
 * check that a saved choice is restored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using WelbeVel.Achievements;
using WelbeVel.Notifications;
using WelbeVel.Stats;
using Xunit;
using UIToggle = UnityEngine.UI.Toggle;

public class SettingsAndAchievementTests : GameTest
{
    /// <summary>
    /// Each reset points the manager's savePath here, so tests can check whether a save file was
    /// written.
    /// </summary>
    private static string SavePath => Application.persistentDataPath + "/achievements.dat";

    private static void ResetAchievements()
    {
        // Fresh empty dictionaries and queue, and null events, drop registrations and handlers
        // left by earlier tests; isShowing is cleared as well.
        Type m = typeof(AchievementsManager), n = typeof(AchievementNotifier);
        Set(m, "achievementList", new Dictionary<string, Achievement>());
        Set(m, "collectionList", new Dictionary<string, AchievementCollection>());
        Set(m, "savePath", SavePath);
        Set(m, "OnLoadedEvent", null);
        Set(m, "OnAchievementUnlockedEvent", null);
        Set(n, "queue", new Queue<NotificationData>());
        Set(n, "isShowing", false);
    }

    /// <summary>
    /// name defaults to id, and each id gets its own revealed and unlocked sprites, so tests can
    /// tell them apart with Assert.Same.
    /// </summary>
    private static Achievement Ach(string id, int steps, string name = null)
    {
        Achievement a = ScriptableObject.CreateInstance<Achievement>();
        Set(a, "id", id);
        Set(a, "name", name ?? id);
        Set(a, "totalSteps", steps);
        Set(a, "revealedImage", Sprite(id + " revealed"));
        Set(a, "unlockedImage", Sprite(id + " unlocked"));
        return a;
    }

    /// <summary>
    /// tiers become the collection's achievements in order, index 0 being the first tier.
    /// </summary>
    private static AchievementCollection Col(string id, params Achievement[] tiers)
    {
        AchievementCollection c = ScriptableObject.CreateInstance<AchievementCollection>();
        Set(c, "id", id);
        Set(c, "name", id);
        Set(c, "achievements", tiers);
        return c;
    }

    /// <summary>
    /// field is optional; when given, one private field of the new stat is set, such as a
    /// RecipeStat's categories or a CategoryStat's incrementable.
    /// </summary>
    private static T Stat<T>(string id, string field = null, object value = null) where T : Stat
    {
        T s = ScriptableObject.CreateInstance<T>();
        Set(s, "id", id);
        if (field != null)
        {
            Set(s, field, value);
        }
        return s;
    }

    /// <summary>
    /// Registration happens when the root activates; none is the fallback returned for unknown ids,
    /// as the achievement rules test shows.
    /// </summary>
    private static void Setup(Achievement[] achievements, AchievementCollection[] collections, Achievement none = null)
    {
        GameObject root = Root();
        AchievementsSetup setup = Add<AchievementsSetup>(root, "Achievements");
        Set(setup, "achievements", achievements);
        Set(setup, "collections", collections);
        Set(setup, "nullAchievement", none);
        root.SetActive(true);
    }

    /// <summary>
    /// Wires a yes and a no toggle into owner's private fields and returns them for the test to
    /// flip.
    /// </summary>
    private static (UIToggle yes, UIToggle no) YesNo(GameObject root, Component owner)
    {
        UIToggle yes = Add<UIToggle>(root, "Yes"), no = Add<UIToggle>(root, "No");
        Set(owner, "_yesToggle", yes);
        Set(owner, "_noToggle", no);
        return (yes, no);
    }

    /// <summary>A menu whose FilterHandler joins a yes/no CategoryFilter per category and a RecipeFilter per recipe.</summary>
    private static (UIToggle[] yes, UIToggle[] no, GameObject[] cards) FilterMenu(CategoryStat[] cats, params RecipeStat[] recipes)
    {
        GameObject root = Root();
        FilterHandler handler = Add<FilterHandler>(root, "Filter");
        CategoryFilter[] filters = new CategoryFilter[cats.Length];
        UIToggle[] yes = new UIToggle[cats.Length], no = new UIToggle[cats.Length];
        for (int i = 0; i < cats.Length; i++)
        {
            filters[i] = Add<CategoryFilter>(root, cats[i].Id);
            Set(filters[i], "category", cats[i]);
            (yes[i], no[i]) = YesNo(root, filters[i]);
        }
        // Each recipe gets its own RecipeFilter object named by the recipe id; these are the cards
        // the tests show or hide.
        RecipeFilter[] shown = recipes.Select(r => Add<RecipeFilter>(root, r.Id)).ToArray();
        for (int i = 0; i < recipes.Length; i++)
        {
            Set(shown[i], "recipeStat", recipes[i]);
        }
        Set(handler, "categories", cats);
        Set(handler, "categoryFilters", filters);
        Set(handler, "recipesFilters", shown);
        root.SetActive(true);
        // Toggles come back indexed by category and cards in recipe order.
        return (yes, no, shown.Select(r => r.gameObject).ToArray());
    }

    /// <summary>
    /// Reads each card's own active flag, in order.
    /// </summary>
    private static bool[] Active(GameObject[] cards) => cards.Select(c => c.activeSelf).ToArray();

    [Fact]
    public void Job34_MenuAnimations_NoIsSavedAndStopsTheMenuAnimators()
    {
        // Clears the static change event so changers from earlier tests are not called.
        Set(typeof(MenuAnimationQualityChanger), "onStateChangedEvent", null);
        GameObject root = Root();
        Animator chef = Add<Animator>(root, "Chef");
        // The changer on the chef reacts to the setting by enabling or disabling its Animator.
        chef.gameObject.AddComponent<MenuAnimationQualityChanger>();
        var (yes, no) = YesNo(root, Add<MenuAnimationsToggle>(root, "Setting"));
        root.SetActive(true);
        // With the starting prefs the setting reads as yes.
        Assert.True(yes.isOn && !no.isOn);

        // Turning no on also turns yes off and stops the animator.
        no.isOn = true;
        Assert.False(yes.isOn);
        Assert.False(chef.enabled);
        // A second toggle built afterwards reads the saved choice and starts on no.
        GameObject again = Root();
        var (yes2, no2) = YesNo(again, Add<MenuAnimationsToggle>(again, "Setting"));
        again.SetActive(true);
        Assert.True(no2.isOn && !yes2.isOn);

        // Yes enables the animator again and saves 1 under the menu-animation key.
        yes2.isOn = true;
        Assert.True(chef.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Menu_Animation_Save_Key", 0));
    }

    [Fact]
    public void Job35_RecipeFilter_CategoryHidesOtherRecipesAndIsKept()
    {
        // Clears the saved categories so the menu starts from the default.
        FilterStorage.SetCategories(null);
        CategoryStat all = Stat<CategoryStat>("All"), sweet = Stat<CategoryStat>("Sweet"), salty = Stat<CategoryStat>("Salty");
        CategoryStat[] cats = { all, sweet, salty };
        RecipeStat cake = Stat<RecipeStat>("Cake", "categories", new[] { all, sweet });
        RecipeStat pizza = Stat<RecipeStat>("Pizza", "categories", new[] { all, salty });
        var menu = FilterMenu(cats, cake, pizza);
        // With the default choice both cards show.
        Assert.Equal(new[] { true, true }, Active(menu.cards));

        // Choosing Sweet turns All off, hides Pizza, which lacks Sweet, and saves Sweet alone.
        menu.yes[1].isOn = true;
        Assert.Equal(new[] { true, false }, Active(menu.cards));
        Assert.False(menu.yes[0].isOn);
        Assert.Equal(new[] { sweet }, FilterStorage.GetCategories());

        // A second menu restores the saved choice: Sweet on, All and Salty off, Pizza hidden.
        var reopened = FilterMenu(cats, cake, pizza);
        Assert.Equal(new[] { true, false }, Active(reopened.cards));
        Assert.True(reopened.yes[1].isOn && reopened.no[0].isOn && reopened.no[2].isOn);
        // Adding Salty keeps Sweet, saving both in toggle order.
        reopened.yes[2].isOn = true;
        Assert.Equal(new[] { sweet, salty }, FilterStorage.GetCategories());
    }

    /// <summary>Nothing saved falls back to "All"; "All" off is ignored; the last category off shows all; "All" on clears the rest.</summary>
    [Fact]
    public void Job35_Rules_FilterAll()
    {
        FilterStorage.SetCategories(null);
        CategoryStat all = Stat<CategoryStat>("All"), sweet = Stat<CategoryStat>("Sweet"), salty = Stat<CategoryStat>("Salty");
        var (yes, no, cards) = FilterMenu(new[] { all, sweet, salty },
            Stat<RecipeStat>("Cake", "categories", new[] { all, sweet }), Stat<RecipeStat>("Pizza", "categories", new[] { all, salty }));
        // Nothing saved falls back to All, shown as All on and the other two off.
        Assert.Equal(new[] { all }, FilterStorage.GetCategories());
        Assert.True(yes[0].isOn && no[1].isOn && no[2].isOn);

        // Turning All off is ignored: All stays saved and both cards show.
        no[0].isOn = true;
        Assert.Equal(new[] { all }, FilterStorage.GetCategories());
        Assert.Equal(new[] { true, true }, Active(cards));

        // Sweet on then off leaves no category saved, and an empty choice shows every card.
        yes[1].isOn = true;
        no[1].isOn = true;
        Assert.Empty(FilterStorage.GetCategories());
        Assert.Equal(new[] { true, true }, Active(cards));

        // Salty alone hides Cake, which lacks Salty.
        yes[2].isOn = true;
        Assert.Equal(new[] { false, true }, Active(cards));
        // A null category list shows the card.
        cards[0].GetComponent<RecipeFilter>().ApplyFilter((CategoryStat[])null);
        Assert.True(cards[0].activeSelf);
        // All on clears the other choices and shows both cards.
        yes[0].isOn = true;
        Assert.Equal(new[] { all }, FilterStorage.GetCategories());
        Assert.True(no[2].isOn);
        Assert.Equal(new[] { true, true }, Active(cards));
    }

    /// <summary>With a seen limit of 2 the marker and the next-day reminder come on two launches, not the third.</summary>
    [Fact]
    public void Job36_NewRecipe_MarkerAndReminderUntilTheSeenLimit()
    {
        // Notifications are enabled and earlier ones cancelled so the count checked below covers
        // only this test's reminders.
        NotificationManager.SetEnabledState(true);
        NotificationManager.CancelAllNotifications();
        List<bool> shown = new List<bool>();
        DateTime before = DateTime.Now;
        // Each launch builds the card, runs a frame, records the marker and destroys the card; the
        // count kept between launches hides the marker on the third.
        for (int launch = 0; launch < 3; launch++)
        {
            GameObject root = Root();
            GameObject card = Child(root, "Pancakes"), marker = Child(card, "New");
            NewRecipe recipe = card.AddComponent<NewRecipe>();
            Set(recipe, "_object", marker);
            Set(recipe, "_name", "Pancakes");
            card.AddComponent<NewRecipeNotification>();
            root.SetActive(true);
            EngineHost.Step();
            shown.Add(marker.activeSelf);
            UnityEngine.Object.Destroy(root);
            EngineHost.Step();
        }

        Assert.Equal(new[] { true, true, false }, shown);
        // Only the two launches that showed the marker scheduled a reminder.
        Assert.Equal(2, NotificationService.Scheduled.Count);
        // The first reminder fires a day after a moment inside the test, so its date lies between
        // a day after the start and a day after now.
        CrossPlatformNotification reminder = NotificationService.Scheduled[0];
        Assert.Equal("Let's make some pancakes!", reminder.AlertBody);
        Assert.Equal("There is a new recipe available?", reminder.AndroidProperties.ContentTitle);
        Assert.InRange(reminder.FireDate, before.AddDays(1), DateTime.Now.AddDays(1));
    }

    [Fact]
    public void Job37_Achievements_IncrementSaveToFileAndLoadBack()
    {
        // Pizza reaches 2 of 3 steps and the chef collection gets 3, past expert's 2, making
        // master current; the progress is then saved to file.
        ResetAchievements();
        Setup(new[] { Ach("pizza", 3) }, new[] { Col("chef", Ach("expert", 2), Ach("master", 4)) });
        AchievementsManager.IncrementAchievement("pizza", 2);
        AchievementsManager.IncrementAchievementCollection("chef", 3);
        Assert.Equal("master", AchievementsManager.GetCollection("chef").Current.Id);
        Assert.True(File.Exists(SavePath));

        // After a reset, registering a fresh pizza loads the saved 2 steps back and fires
        // OnLoadedEvent.
        ResetAchievements();
        bool loaded = false;
        AchievementsManager.OnLoadedEvent += () => loaded = true;
        Achievement pizza = Ach("pizza", 3);
        Setup(new[] { pizza }, new AchievementCollection[0]);
        Assert.True(loaded);
        Assert.Equal(2, AchievementsManager.GetAchievement("pizza").CurrentStep);
        // A second Setup with the same achievement keeps its steps, so one more step makes 3 of 3,
        // unlocks it and fires the unlock event once.
        Setup(new[] { pizza }, new AchievementCollection[0]);
        int unlocks = 0;
        AchievementsManager.OnAchievementUnlockedEvent += _ => unlocks++;
        AchievementsManager.IncrementAchievement("pizza");
        Assert.True(pizza.IsUnlocked);
        Assert.Equal(1, unlocks);
    }

    /// <summary>Past its steps an achievement keeps counting once and unlocks once; tiers all get the amount; duplicate and unknown keys.</summary>
    [Fact]
    public void Job37_Rules_Achievements_PastStepsTiersAndKeys()
    {
        ResetAchievements();
        Achievement pizza = Ach("pizza", 3);
        int unlocks = 0;
        pizza.OnUnlockedEvent += _ => unlocks++;
        // On a 3-step achievement the increment of 5 is kept in full and the later 1 is not added,
        // so CurrentStep stays 5 and the unlock fires once.
        pizza.Increment(5);
        pizza.Increment(1);
        Assert.Equal(5, pizza.CurrentStep);
        Assert.Equal(1, unlocks);

        // Every tier gets the same amount: 3 steps unlock expert (2) and leave master (4) current
        // at index 1; one more completes the collection while the index stays on the last tier.
        AchievementCollection chef = Col("chef", Ach("expert", 2), Ach("master", 4));
        chef.Init();
        chef.Increment(3);
        Assert.Equal(new[] { 3, 3 }, chef.Achievements.Select(a => a.CurrentStep));
        Assert.Equal(1, chef.GetCurrentIndex());
        Assert.False(chef.IsCompleted());
        chef.Increment(1);
        Assert.Equal(1, chef.GetCurrentIndex());
        Assert.True(chef.IsCompleted());

        Achievement none = Ach("none", 1);
        // With none as the fallback, adding an existing id throws, an unknown id increments
        // nothing and yields the fallback, and no save file is written.
        Setup(new[] { pizza }, new[] { chef }, none);
        Assert.Throws<Exception>(() => AchievementsManager.AddAchievement("pizza", Ach("pizza", 1)));
        AchievementsManager.IncrementAchievement("cake");
        Assert.Same(none, AchievementsManager.GetAchievement("cake"));
        Assert.Equal(0, none.CurrentStep);
        Assert.False(File.Exists(SavePath));
    }

    [Fact]
    public void Job38_AchievementPopUp_QueuedUnlocksShowOneAtATime()
    {
        ResetAchievements();
        GameObject root = Root();
        AchievementNotification popUp = Add<AchievementNotification>(root, "Pop-up");
        Text label = Add<Text>(root, "Label");
        Image icon = Add<Image>(root, "Icon");
        Animator animator = Add<Animator>(root, "Animator");
        Set(popUp, "nameLabel", label);
        Set(popUp, "iconImage", icon);
        Set(popUp, "animator", animator);
        Achievement baker = Ach("baker", 1, "Baker");
        // The test component unlocks its achievements on the A key; two frames later the pop-up
        // shows Baker's name and unlocked image and plays the show state.
        Add<AchievementNotificationTest>(root, "Test").Achievements = new[] { baker };
        root.SetActive(true);

        EngineHost.KeyUp(KeyCode.A);
        EngineHost.Step(2);
        Assert.Equal("You've just earned the Baker Achievement!", label.text);
        Assert.Same(baker.UnlockedImage, icon.sprite);
        Assert.Equal(AchievementNotification.ShowName, animator.playedState);

        // Chef waits behind Baker: after 3.2 s Baker is still the label while the hide state
        // plays, and 0.5 s later Chef is shown.
        AchievementNotifier.Show("Chef", null);
        EngineHost.StepSeconds(3.2f);
        Assert.Equal("You've just earned the Baker Achievement!", label.text);
        Assert.Equal(AchievementNotification.HideName, animator.playedState);
        EngineHost.StepSeconds(0.5f);
        Assert.Equal("You've just earned the Chef Achievement!", label.text);

        // The player leaves while Chef shows; the next scene's pop-up shows the later unlocks.
        Text next = null;
        // The next scene's pop-up has only a label wired.
        Scene("Kitchen", r => Set(Add<AchievementNotification>(r, "Pop-up"), "nameLabel", next = Add<Text>(r, "Label")));
        Load("Kitchen");
        AchievementNotifier.Show("Cook", null);
        EngineHost.Step(2);
        Assert.Equal("You've just earned the Cook Achievement!", next.text);
    }

    /// <summary>The badge follows its collection's tiers: image, progress text, level-up animations; the album shows and hides.</summary>
    [Fact]
    public void Job39_AchievementBadge_FollowsTheCollectionTiers()
    {
        Achievement expert = Ach("expert", 2, "Expert"), master = Ach("master", 4, "Master"), champion = Ach("champion", 6, "Champion");
        AchievementCollection pizza = Col("Pizza", expert, master, champion);
        GameObject root = Root();
        AchievementCollectionUI badge = Add<AchievementCollectionUI>(root, "Badge");
        Animator animator = badge.gameObject.AddComponent<Animator>();
        Image image = Add<Image>(root, "Image");
        Text identifier = Add<Text>(root, "Identifier"), description = Add<Text>(root, "Description");
        Set(badge, "collection", pizza);
        Set(badge, "image", image);
        Set(badge, "identifier", identifier);
        Set(badge, "description", description);
        CanvasGroup canvas = Add<CanvasGroup>(root, "Album canvas");
        AchievementsAlbum album = Add<AchievementsAlbum>(root, "Album");
        Set(album, "canvas", canvas);
        root.SetActive(true);
        // Disabling and re-enabling the badge is how it is reopened.
        Action reopen = () => { badge.gameObject.SetActive(false); badge.gameObject.SetActive(true); };
        Assert.Same(expert.RevealedImage, image.sprite);
        // Before progress the first tier's revealed image shows with 0 of its 2 steps.
        Assert.Equal("Pizza 0/2", identifier.text);

        // Despite two reopens before the expert unlock, its unlock line is logged only once.
        reopen();
        reopen();
        pizza.Increment(2);
        Assert.Equal(1, Log.ToString().Split('\n').Count(l => l.Contains("OnAchievementUnlocked - achievement : expert")));
        badge.ChangeImage();
        Assert.Same(expert.UnlockedImage, image.sprite);
        Assert.Equal("Pizza 2/4", identifier.text);
        // The description counts the steps left to the next tier: 4 − 2 = 2 more for Master.
        Assert.Equal("Complete 2 more Pizza dish to become a Master", description.text);
        reopen();
        // Reopening after the unlock plays the expert level-up animation.
        Assert.Equal(AchievementCollectionUI.ExpertAnimation, animator.playedState);

        // Four more steps make 6 and unlock champion; the badge shows its image, the bare
        // collection name and the closing text.
        pizza.Increment(4);
        badge.ChangeImage();
        Assert.Same(champion.UnlockedImage, image.sprite);
        Assert.Equal("Pizza", identifier.text);
        Assert.Equal("Well done!", description.text);
        // On reopen the badge first shows master's image, and the champion animation follows after
        // a further 1.1 s.
        reopen();
        Assert.Same(master.UnlockedImage, image.sprite);
        EngineHost.StepSeconds(1.1f);
        Assert.Equal(AchievementCollectionUI.ChampionAnimation, animator.playedState);

        // Show activates the album canvas and makes it block raycasts; Hide deactivates it and
        // turns interaction off.
        album.Show();
        Assert.True(canvas.gameObject.activeSelf && canvas.blocksRaycasts);
        album.Hide();
        Assert.False(canvas.gameObject.activeSelf || canvas.interactable);
    }

    /// <summary>A recipe made passes its count to each of its categories, and they to their achievements.</summary>
    [Fact]
    public void Job40_Stats_RecipeFeedsItsCategoriesAchievements()
    {
        ResetAchievements();
        AchievementCollection italian = Col("italian", Ach("expert", 2), Ach("master", 4));
        Achievement oven = Ach("oven", 3);
        Setup(new[] { oven }, new[] { italian });
        // Pizza belongs to two categories, each incrementing a different target: the italian
        // collection and the oven achievement.
        RecipeStat pizza = Stat<RecipeStat>("Pizza", "categories", new[]
        {
            Stat<CategoryStat>("Italian", "incrementable", italian), Stat<CategoryStat>("Baked", "incrementable", oven)
        });
        GameObject root = Root();
        // The automatic stat adds one to pizza on its first frame, which reaches oven through the
        // Baked category.
        Set(Add<AutomaticIncrementStat>(root, "Made"), "stat", pizza);
        IncrementStat button = Add<IncrementStat>(root, "Button");
        Set(button, "stat", pizza);
        Set(button, "defaultAmount", 2);
        root.SetActive(true);
        EngineHost.Step();
        Assert.Equal(1, oven.CurrentStep);

        // The button adds its default of 2: oven goes from 1 to 3 and unlocks, both italian tiers
        // reach 3, and master becomes current.
        button.Apply();
        Assert.True(oven.IsUnlocked);
        Assert.Equal(new[] { 3, 3 }, italian.Achievements.Select(a => a.CurrentStep));
        Assert.Equal("master", italian.Current.Id);
    }

    [Fact]
    public void Job41_AchievementsTracker_UnlockSentToAnalyticsOnce()
    {
        ResetAchievements();
        GameObject root = Root();
        GoogleAnalyticsV4 analytics = Add<GoogleAnalyticsV4>(root, "Analytics");
        Add<AchievementsTracker>(root, "Tracker");
        root.SetActive(true);
        // Setup runs after the tracker is active and registers no collections.
        Setup(new[] { Ach("first", 2, "First Pizza") }, null);

        // Three increments on a two-step achievement unlock it only once, so analytics receives a
        // single hit.
        for (int i = 0; i < 3; i++)
        {
            AchievementsManager.IncrementAchievement("first");
        }
        Assert.Equal(new[] { "Achievement/Unlocked/First Pizza/1" }, analytics.Hits);
    }
}
