/*
 * Checks the windows over the game. The leaderboard pauses play while it is open, and Escape
 * closes only the top window. Sharing fills both texts and logs to the console. An achievement
 * unlocks at its goal and shows in the list, each notification preset appears for its duration,
 * and the shop window opens on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 10 to 13: the leaderboard window, sharing, achievements, notifications and the shop window.
/// </summary>
public class WindowTests : Scene
{
    [Fact]
    public void LeaderboardPausesAndEscapeClosesItOnlyOnTop()
    {
        Play("leaderboard");
        Canvas canvas = MultiplayerPanel.Instance.GetComponent<Canvas>();
        Assert.True(UIManager.isTopWindow(canvas));
        Assert.Equal(0, Time.timeScale);
        // The achievements window now sits above the leaderboard, so Escape leaves the leaderboard
        // open, and play stays paused after that window closes.
        Play("press MultiplayerPanel AchievementsButton", "key Escape");
        Assert.NotNull(GameObject.Find("MultiplayerPanel"));
        Play("press AchievementsUI Close");
        Assert.Equal(0, Time.timeScale);
        Play("key Escape");
        Assert.Null(GameObject.Find("MultiplayerPanel"));
        Assert.Equal(1, Time.timeScale);

        Play("leaderboard", "wait 0.02");
        // The static close does what Escape does: the window is gone and time scale is back to 1.
        MultiplayerPanel.CloseLeaderBoard();
        Play("wait 0.02");
        Assert.Null(GameObject.Find("MultiplayerPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SharingPostsTheScoreThroughBothButtons()
    {
        // Console output is captured to check the sharing log lines, and the real writer is
        // restored afterwards.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Multiplayer.Users.ScoreRealUser = 42;
        Play("leaderboard", "press MultiplayerPanel Sharing", "press SharingUI Facebook", "press SharingUI Twitter");
        Console.SetOut(console);
        Assert.Equal("Your score 42", Find<Text>("FacebookText").text);
        Assert.Equal("My score in this game 42", Find<Text>("TwitterText").text);
        Assert.Contains("Your score 42", output.ToString());
        Assert.Contains("Facebook sharing complete", output.ToString());
        // The tweet text is sent URL-encoded, with spaces as %20.
        Assert.Contains("OpenURL https://twitter.com/intent/tweet?text=My%20score%20in%20this%20game%2042", output.ToString());
        Assert.Contains("Twitter sharing complete", output.ToString());
    }

    [Fact]
    public void AchievementUnlocksAtItsGoalAndTheProfileListsIt()
    {
        AchievementsManager.Achievement kills = AchievementsManager.achievements.Find(a => a.name == "100 kills");
        // Progress survives earlier tests, so it is first topped up to exactly 99. One more
        // reaches the goal of 100.
        AchievementsManager.AddProgress("100 kills", 99 - kills.progress);
        Assert.False(kills.unlocked);
        AchievementsManager.AddProgress("100 kills", 1);
        Assert.True(kills.unlocked);
        Play("leaderboard", "press MultiplayerPanel AchievementsButton");
        Assert.Contains("100 kills: 100/100 unlocked\n", Find<Text>("AchievementList").text);
        Assert.Contains("50 kills: ", Find<Text>("AchievementList").text);
    }

    [Fact]
    public void EachNotificationPresetShowsForItsTimeAndTheShopOpens()
    {
        // Each preset must have a distinct pair of position and size.
        HashSet<string> places = new HashSet<string>();
        foreach (string preset in new[] { "TopSmall", "TopBig", "MiddleSmall", "MiddleBig", "BottomSmall", "BottomBig" })
        {
            // Presets are public static fields read by name through reflection.
            UINotificationParameters parameters = (UINotificationParameters)typeof(UINotificationParameters).GetField(preset).GetValue(null);
            Assert.True(places.Add(parameters.position + " " + parameters.size));
            // 0.04 seconds lets the notification appear.
            Play("press NotificationDebug " + preset, "wait 0.04");
            Transform shown = GameObject.Find("Notification").transform;
            Assert.Equal("Test notification", shown.GetComponent<Text>().text);
            // Must be the same sprite instance, not just an equal one.
            Assert.Same(Find<NotificationDebug>("NotificationDebug").icon, shown.GetComponent<Image>().sprite);
            Assert.Equal(parameters.position.ToString(), shown.position.ToString());
            Assert.Equal(parameters.size, shown.localScale.x);
            // After its duration the notification is gone.
            Play("wait " + parameters.duration);
            Assert.Null(GameObject.Find("Notification"));
        }
        Play("press NotificationDebug OpenShop");
        Assert.NotNull(GameObject.Find("ShopWindow"));
        Assert.True(UIManager.isTopWindow(Find<Canvas>("ShopUI")));
    }
}
