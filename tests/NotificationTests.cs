/*
 * Tests the notification code through a NotificationService whose Scheduled list, AdvanceTo,
 * Deliver and Launch calls drive the device side. Each test first calls Launch to rebuild
 * NotificationManager's static services. It then builds components on a root GameObject and
 * activates it. Results are checked through the bodies of scheduled notifications, the lines in
 * Log and the saved PlayerPrefs state. The enabled state lives in PlayerPrefs and is not reset by
 * Launch, so a later Launch in the same test reads what the earlier steps saved.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using VoxelBusters.NativePlugins;
using WelbeVel.Notifications;
using WelbeVel.Notifications.Api;
using Xunit;
using UIToggle = UnityEngine.UI.Toggle;

public class NotificationTests : GameTest
{
    /// <summary>A fresh app launch: no plug-in subscribers or scheduled notifications; NotificationManager's services made again as its static constructor makes them.</summary>
    private static void Launch()
    {
        Type manager = typeof(NotificationManager);
        // Touching a static member makes NotificationManager's static constructor run now, so it
        // cannot run later and overwrite the services set below.
        NotificationManager.GetEnabledState();
        NotificationService.Reset();
        Set(manager, "_localNotificationService", new LocalNotificationFactory().GetNotificationService());
        Set(manager, "_remoteNotificationService", new RemoteNotificationFactory().GetNotificationService());
        // Reset dropped every subscriber, so the private RegisterEvents is invoked through
        // reflection to hook the manager onto the new services' events.
        manager.GetMethod("RegisterEvents", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        // Re-applies the saved enabled state to the fresh services, so a state switched off before
        // this call stays off after the relaunch.
        NotificationManager.SetEnabledState(NotificationManager.GetEnabledState());
    }

    private static Notification Note(string text, string id)
    {
        // The title is always "Cook", so a logged notification reads "Cook " plus the text, as the
        // Logged checks expect.
        return NotificationManager.CreateNotification().SetTitle("Cook").SetText(text).SetAndroidTickerText("Kids").SetID(id).Build();
    }

    private int Logged(string text)
    {
        // Counts matching lines, not matches, so a line holding the text twice counts once.
        return Log.ToString().Split('\n').Count(l => l.Contains(text));
    }

    private static string[] Scheduled()
    {
        // AlertBody carries the text given to SetText, so the result lists each note's text in the
        // order of the Scheduled list.
        return NotificationService.Scheduled.Select(n => n.AlertBody).ToArray();
    }

    private static BasicNotifications Basic(GameObject root)
    {
        BasicNotifications basic = Add<BasicNotifications>(root, "Notifications");
        // The reminder's Text becomes the AlertBody and its Title the Android ContentTitle, as
        // Job44 checks.
        basic.RepeatableNotification = new NotificationSetup { Title = "Hungry?", Text = "Play now!", AndroidTickerText = "Kids" };
        return basic;
    }

    /// <summary>Post, schedule, repeat and cancel; received and clicked ones reach the manager; the toggles switch the saved state.</summary>
    [Fact]
    public void Job42_LocalNotifications_ScheduleReceiveCancelAndToggles()
    {
        Launch();
        GameObject root = Root();
        NotificationToggle toggle = Add<NotificationToggle>(root, "Toggle");
        UIToggle yes = Add<UIToggle>(root, "Yes"), no = Add<UIToggle>(root, "No");
        Set(toggle, "_yesToggle", yes);
        Set(toggle, "_noToggle", no);
        UIToggle button = Add<NotificationToggleButton>(root, "Button").GetComponent<UIToggle>();
        root.SetActive(true);
        // Both toggles read the enabled state when the root activates, and with nothing saved it
        // is on.
        Assert.True(yes.isOn && button.isOn);

        DateTime now = DateTime.Now;
        NotificationManager.PostLocalNotification(Note("now", "1"));
        NotificationManager.ScheduleNotification(now.AddHours(1), Note("later", "2"));
        NotificationManager.ScheduleRepeatingNotification(now.AddMinutes(1), NotificationRepeatInterval.MINUTE, Note("often", "3"));
        // Two minutes on, "often" has fired once and stays scheduled because it repeats, while
        // "later" is still an hour away; "now" was logged when posted, giving counts 1, 1, 0.
        NotificationService.AdvanceTo(now.AddMinutes(2));
        Assert.Equal(new[] { "later", "often" }, Scheduled());
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "Cook now", "Cook often", "Cook later" }.Select(Logged));
        NotificationManager.CancelNotification("2");
        Assert.Equal(new[] { "often" }, Scheduled());
        // Launching with the repeating note reports it as clicked, which adds a second "Cook
        // often" line.
        NotificationService.LaunchWithLocalNotification(NotificationService.Scheduled[0]);
        Assert.Equal(2, Logged("Cook often"));

        // Switching "No" on disables the manager, which clears the schedule and saves 0 under the
        // enabled key.
        no.isOn = true;
        Assert.Empty(Scheduled());
        Assert.Equal(0, PlayerPrefs.GetInt("Notification_Manager_Enabled", 1));
        // Deactivating and reactivating the button makes it read the state again, so it now shows
        // off.
        button.gameObject.SetActive(false);
        button.gameObject.SetActive(true);
        Assert.False(button.isOn);
        button.isOn = true;
        Assert.True(NotificationManager.GetEnabledState());
        // Re-enabling the component refreshes Yes and No from the state the button just turned
        // back on.
        toggle.enabled = false;
        toggle.enabled = true;
        Assert.True(yes.isOn && !no.isOn);
        button.isOn = false;
        Assert.False(NotificationManager.GetEnabledState());
    }

    /// <summary>Registering gives the device token; a push received or clicked is reported once, by the remote service only.</summary>
    [Fact]
    public void Job43_RemoteNotifications_RegisterReceiveAndClick()
    {
        Launch();
        // A service instance of its own, so the handlers below see only what it raises.
        IRemoteNotification remote = new RemoteNotificationFactory().GetNotificationService();
        string token = null, received = null, clicked = null;
        remote.OnFinishedRegister += (t, error) => token = t;
        remote.OnNotificationReceivedEvent += n => received = n.Title + " " + n.Text;
        remote.OnNotificationClickedEvent += n => clicked = n.Title + " " + n.Text;
        remote.SetEnabledState(true);
        remote.RegisterForRemoteNotifications();
        Assert.Equal(NotificationService.DeviceToken, token);
        Assert.True(NotificationService.IsRegisteredForRemoteNotifications);

        // Title and text are read from ContentTitle and AlertBody, giving "News Sale".
        CrossPlatformNotification push = new CrossPlatformNotification
        {
            AlertBody = "Sale",
            AndroidProperties = new CrossPlatformNotification.AndroidSpecificProperties { ContentTitle = "News" }
        };
        NotificationService.DeliverRemoteNotification(push);
        NotificationService.LaunchWithRemoteNotification(push);
        Assert.Equal("News Sale", received);
        Assert.Equal("News Sale", clicked);
        // Two lines in all, one for the receive and one for the click, so neither was logged
        // twice.
        Assert.Equal(2, Logged("News Sale"));
    }

    /// <summary>Switched off, a post, a schedule, a repeat and a registration are dropped, also on the next launch.</summary>
    [Fact]
    public void Job42_Rules_DisabledServices_DropPosts()
    {
        Launch();
        NotificationManager.ScheduleNotification(DateTime.Now.AddDays(1), Note("kept", "1"));
        NotificationUI ui = Add<NotificationUI>(Root(), "UI");
        // Disabling removes the reminder scheduled before it and saves the off state.
        ui.DisableNotifications();
        Assert.Empty(Scheduled());

        // This launch reads the saved off state, so the services start disabled.
        Launch();
        NotificationManager.PostLocalNotification(Note("now", "2"));
        NotificationManager.ScheduleNotification(DateTime.Now, Note("later", "3"));
        NotificationManager.ScheduleRepeatingNotification(DateTime.Now, NotificationRepeatInterval.WEEK, Note("often", "4"));
        Assert.Empty(Scheduled());
        // One warning for each of the post, the schedule and the repeat.
        Assert.Equal(3, Logged("Warning: Local notifications is disabled"));
        IRemoteNotification remote = new RemoteNotificationFactory().GetNotificationService();
        remote.RegisterForRemoteNotifications();
        Assert.False(NotificationService.IsRegisteredForRemoteNotifications);

        // Enabling turns the services back on, and the next post is kept.
        ui.EnableNotifications();
        NotificationManager.PostLocalNotification(Note("now", "5"));
        Assert.Equal(new[] { "now" }, Scheduled());
    }

    /// <summary>The first launch schedules a weekly reminder three days on, later launches do not; launch events reach the UnityEvents.</summary>
    [Fact]
    public void Job44_BasicNotifications_FirstLaunchReminderAndLaunchEvents()
    {
        Launch();
        DateTime before = DateTime.Now;
        GameObject first = Root();
        Basic(first);
        first.SetActive(true);
        // Destroy takes effect only when the engine steps, so Step runs before the second root is
        // built.
        UnityEngine.Object.Destroy(first);
        EngineHost.Step();
        GameObject second = Root();
        BasicNotifications basic = Basic(second);
        int local = 0, remote = 0;
        basic.OnLaunchedWithLocalNotification.AddListener(() => local++);
        basic.OnLaunchedWithRemoteNotification.AddListener(() => remote++);
        second.SetActive(true);

        // Single fails if the second launch added another reminder.
        CrossPlatformNotification reminder = NotificationService.Scheduled.Single();
        Assert.Equal("Play now!", reminder.AlertBody);
        Assert.Equal("Hungry?", reminder.AndroidProperties.ContentTitle);
        Assert.Equal(NotificationRepeatInterval.WEEK, reminder.RepeatInterval);
        // The fire date must fall three days after a moment between the start of the test and now.
        Assert.InRange(reminder.FireDate, before.AddDays(3), DateTime.Now.AddDays(3));
        NotificationService.LaunchWithLocalNotification(reminder);
        // Each remote launch raises the remote event once, so two calls count 2 while the one
        // local launch counts 1.
        NotificationService.LaunchWithRemoteNotification(reminder);
        NotificationService.LaunchWithRemoteNotification(reminder);
        Assert.Equal(1, local);
        Assert.Equal(2, remote);
    }

    /// <summary>
    /// The Test screen's GUI buttons post one note, a delayed one and a repeating one, and a fourth
    /// button cancels all of them.
    /// </summary>
    [Fact]
    public void Job45_TestScreen_ButtonsPostDelayRepeatAndCancel()
    {
        Launch();
        GameObject root = Root();
        Add<Test>(root, "Test");
        root.SetActive(true);
        DateTime before = DateTime.Now;
        EngineHost.ClickGUI("Notification 1");
        EngineHost.ClickGUI("Notification 2");
        EngineHost.ClickGUI("Notification 3");
        // The engine is stepped after the clicks before the schedule is read.
        EngineHost.Step();
        Assert.Equal(new[] { "Hello World!", "This is a delayed test notification", "This is a repeatable test notification" }, Scheduled());
        CrossPlatformNotification repeated = NotificationService.Scheduled[2];
        Assert.Equal(NotificationRepeatInterval.MINUTE, repeated.RepeatInterval);
        Assert.Equal(4, repeated.AndroidProperties.BadgeCount);
        // The repeating note is due five seconds after its click.
        Assert.InRange(repeated.FireDate, before.AddSeconds(5), DateTime.Now.AddSeconds(5));

        // Ten seconds on, all three have been received, and only the repeating one stays
        // scheduled.
        NotificationService.AdvanceTo(DateTime.Now.AddSeconds(10));
        Assert.Equal(3, Logged("DidReceiveLocalNotificationEvent"));
        Assert.Equal(new[] { "This is a repeatable test notification" }, Scheduled());
        EngineHost.ClickGUI("Cancel All Notifications");
        EngineHost.Step();
        Assert.Empty(Scheduled());
    }

    /// <summary>Launches from notifications, through BasicNotifications' events, become analytics hits; the debug flag sends one at Start.</summary>
    [Fact]
    public void Job46_NotificationToAnalytics_LaunchesBecomeHits()
    {
        Launch();
        GameObject root = Root();
        GoogleAnalyticsV4 analytics = Add<GoogleAnalyticsV4>(root, "Analytics");
        NotificationToAnalytics toAnalytics = Add<NotificationToAnalytics>(root, "To analytics");
        // A second instance with the private debug flag set sends a "Local" hit on its own at
        // Start.
        Set(Add<NotificationToAnalytics>(root, "Debug"), "_debug", true);
        BasicNotifications basic = Basic(root);
        basic.OnLaunchedWithLocalNotification.AddListener(toAnalytics.LaunchedWithLocal);
        basic.OnLaunchedWithRemoteNotification.AddListener(toAnalytics.LaunchedWithRemote);
        root.SetActive(true);
        // Stepping runs Start, so the debug hit comes first.
        EngineHost.Step();
        NotificationService.LaunchWithRemoteNotification(new CrossPlatformNotification());
        NotificationService.LaunchWithLocalNotification(new CrossPlatformNotification());
        // Hits are "Launched With Notification/" plus the kind and "//0": the debug hit, then the
        // remote and local launches in call order.
        Assert.Equal(new[] { "Local", "Remote", "Local" }.Select(a => "Launched With Notification/" + a + "//0"), analytics.Hits);
    }
}
