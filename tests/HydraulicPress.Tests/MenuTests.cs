/*
 * Drives the game's menus through Host scripts and checks what each window, save key and platform
 * stub reports afterwards. Each test builds a fresh Host from a save string and runs one script of
 * clicks, key presses and prints. It then reads the printed values in order with Value and Values,
 * so an index counts the prints of that path in the script. Several tests prepend
 * ReportTests.MakeVideo so that a crush and an open daily report exist before the menu actions,
 * and a fixed seed keeps those results repeatable.
 */
using System.Linq;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StatisticsShowTheSavedFiguresAfterACrushAndARating()
    {
        // The save adds 9 total crushes and a record streak of 4 to the returning player. After
        // one more crush the page is expected to show 10 crushes, while the highest streak stays
        // at the saved 4, which a single rating does not pass.
        var host = new Host(Host.Returning(("totCrushes", 9), ("recStreak", 4)));
        // Seed 5 is the seed ReportTests uses, where comment 1 comes out bad, so disliking it
        // counts as one rating. The second StatisticsOnOff click, made after the tab switches, is
        // expected to close the window again.
        host.Run(ReportTests.MakeVideo + "click GameManager.ReportCommentsView\nclick Comments.DisikeComment1\nclick GameManager.ClickCloseReport\n"
            + "click GameManager.StatisticsOnOff\nprint GameManager.statistics\nprint DataCollection.itemsTotalCrushesText\nprint DataCollection.commentsTotalRatesText\nprint DataCollection.commentsHighestStreakText\n"
            + "click GameManager.StatisticsTab2\nclick GameManager.StatisticsTab5\nclick GameManager.StatisticsOnOff\nprint GameManager.statistics\n", seed: 5);
        // The last value reads the second print of GameManager.statistics, the one made after the
        // closing toggle.
        Assert.Equal(new[] { "active", "10", "1", "4", "inactive" }, new[] { host.Value("GameManager.statistics"), host.Value("DataCollection.itemsTotalCrushesText"),
            host.Value("DataCollection.commentsTotalRatesText"), host.Value("DataCollection.commentsHighestStreakText"), host.Value("GameManager.statistics", 1) });
    }

    [Fact]
    public void SettingsAreSavedAndTheBackKeyClosesWindowsOrAsksToQuit()
    {
        var host = new Host(Host.Returning());
        // Statistics is opened first so that the later escape presses can be seen closing it.
        // AudioOnOff is expected to save AudioOn as 0 and mute the listener, while AdsOnOff only
        // shows a message.
        host.Run("click GameManager.StatisticsOnOff\nclick GameManager.OpenSettings\nprint GameManager.settingsHolder\nclick GameManager.AudioOnOff\nprefs AudioOn\nprint AudioListener.volume\n"
            + "click GameManager.AdsOnOff\nprint GameManager.popUpMessageText\nclick GameManager.AutoLoginSwitch\nprefs AutoLogin\nclick GameManager.CloseSettings\nwait 1\nprint GameManager.settingsHolder\n"
            + "click GameManager.OpenSettings\nclick GameManager.CloseSettings\nwait 1\nprint GameManager.settingsHolder\nclick GameManager.OpenSettings\nkey escape\nwait 1\nprint GameManager.settingsHolder\n"
            + "key escape\nprint GameManager.statistics\nkey escape\nprint GameManager.areYouSureToQuitHolder\nkey escape\nprint GameManager.areYouSureToQuitHolder\n"
            + "click GameManager.OpenQuitMenu\nclick GameManager.QuitGame\nprint Application.quitRequested\n");
        // The first six prints show: settings open, audio off both in the save and on the
        // listener, the ads message, AutoLogin saved as 1 by the switch, and settings closed one
        // second after CloseSettings.
        Assert.Equal(new[] { "active", "0", "0", "ANY PURCHASE DISABLES ADS", "1", "inactive" }, new[] { host.Value("GameManager.settingsHolder"), host.Value("AudioOn"), host.Value("AudioListener.volume"),
            host.Value("GameManager.popUpMessageText"), host.Value("AutoLogin"), host.Value("GameManager.settingsHolder", 1) });
        // The third and fourth settings prints show that both CloseSettings and the escape key
        // close settings once a second has passed.
        Assert.Equal(new[] { "inactive", "inactive" }, host.Values("GameManager.settingsHolder").Skip(2));
        // Escape closes what is on top. The second press closes statistics, the third, with
        // nothing open, asks to quit, and the fourth dismisses that question. QuitGame then sets
        // the quit request.
        Assert.Equal(new[] { "inactive", "active", "inactive", "True" }, new[] { host.Value("GameManager.statistics"), host.Value("GameManager.areYouSureToQuitHolder"),
            host.Value("GameManager.areYouSureToQuitHolder", 1), host.Value("Application.quitRequested") });

        // A player without a save is in the tutorial, where escape is expected not to open the
        // quit question.
        var tutorial = new Host();
        tutorial.Run("key escape\nprint GameManager.areYouSureToQuitHolder\nprint GameManager.tutorial\n");
        Assert.Equal(new[] { "inactive", "active" }, new[] { tutorial.Value("GameManager.areYouSureToQuitHolder"), tutorial.Value("GameManager.tutorial") });
    }

    [Fact]
    public void TheDebugPanelGivesMoneyAndResetsTheGameToANewPlayer()
    {
        var host = new Host(Host.Returning());
        // Fifteen AudioOnOff clicks leave the debug panel hidden and the sixteenth shows it. Child
        // 1 of the panel then gives money, and child 0 resets the game.
        host.Run("click GameManager.OpenSettings\n" + string.Concat(Enumerable.Repeat("click GameManager.AudioOnOff\n", 15)) + "print GameManager.debuggerHolder\nclick GameManager.AudioOnOff\nprint GameManager.debuggerHolder\n"
            + "press GameManager.debuggerHolder/1\nprint GameManager.moneyText\nprefs ElectricityUsed\npress GameManager.debuggerHolder/0\nprint GameManager.tutorial\nprint GameManager.moneyText\nprefs TutorialCompleted\n");
        // 7500300 is the saved 300 plus 7,500,000 from the panel, which the money label shows as
        // 7500K.
        Assert.Equal(new[] { "inactive", "active", "7500K", "7500300" }, new[] { host.Value("GameManager.debuggerHolder"), host.Value("GameManager.debuggerHolder", 1), host.Value("GameManager.moneyText"), host.Value("ElectricityUsed") });
        // After the reset the tutorial runs again, money reads 0, and the TutorialCompleted key is
        // gone, which the prefs command prints as (none).
        Assert.Equal(new[] { "active", "0", "(none)" }, new[] { host.Value("GameManager.tutorial"), host.Value("GameManager.moneyText", 1), host.Value("TutorialCompleted") });
    }

    [Fact]
    public void ASignedInPlayersCrushesAndRatingsReachAchievementsLeaderboardsAndAnalytics()
    {
        var host = new Host(Host.Returning(("AutoLogin", 1), ("ClaimedFreeGift", 1)));
        // The two report buttons open the platform's leaderboard and achievement views, and
        // Social.shownUI lists them in the order they were opened.
        host.Run(ReportTests.MakeVideo + "press GameManager.reportLeaderboardButton\npress GameManager.reportAchiButton\nprint Social.shownUI\nclick GameManager.ReportCommentsView\nclick Comments.DisikeComment1\nclick GameManager.ClickCloseReport\n"
            + "print Social.achievements\nprint Social.scores\nprint Analytics.events\n", seed: 7);
        Assert.Equal("[leaderboards, achievements]", host.Value("Social.shownUI"));
        // The values follow the saved and earned figures: 257 subscribers from the saved 250 plus
        // this video's gain, one crush, and one correct rating.
        Assert.Equal("achiCrushedCrate: 100, achiCollector: 1, achiTotalCrushes: 1, achiSubscribers: 257, achiCommentStreak: 1", host.Value("Social.achievements"));
        Assert.Equal("leaderboardSubscribers: 257, leaderboardCrushes: 1, leaderboardCommentStreak: 0, leaderboardCollector: 1", host.Value("Social.scores"));
        Assert.Equal("[Crushes Crushes=1, CommentRateCorrect Correct=1, CommentRateTotal Total=1]", host.Value("Analytics.events"));

        // Without AutoLogin the player is not signed in, so the crush reports no achievements and
        // the printed list is empty.
        var signedOut = new Host(Host.Returning());
        signedOut.Run(ReportTests.MakeVideo + "print Social.achievements\n", seed: 5);
        Assert.Equal("", signedOut.Value("Social.achievements"));
    }
}
