/*
 * Makes one video through the play screen and checks the daily report that follows it: subscribers
 * gained, money, views, and how rating a comment changes the streak and subscribers. Other test
 * classes prepend MakeVideo to their own scripts when they need a crush and an open report.
 */
using System.Linq;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// Presses Play, picks item 1, holds the press for 8 seconds, then taps 14 times and waits for
    /// the report. The other tests expect the daily report to be open once this script has run.
    /// </summary>
    internal static readonly string MakeVideo = "click GameManager.ClickPlayButton\nwait 1\nclick GameManager.SelectItem1\nhold 8\nwait 3\n"
        + string.Concat(Enumerable.Repeat("tap 0 0\n", 14)) + "wait 4\n";

    [Fact]
    public void AVideoIsMadeReportedAndItsCommentsRated()
    {
        var host = new Host(Host.Returning(("curStreak", 2)));
        host.Run(MakeVideo + "print GameManager.dailyReport\nprint GameManager.gainedSubs\nprint GameManager.subscribers\nprint GameManager.money\nprefs allViews\n"
            + "click GameManager.ReportStatView\nclick GameManager.ReportCommentsView\nprint Comments.comment1isGood\nprint Comments.comment2isGood\n"
            + "click Comments.DisikeComment1\nprefs curStreak\nprint GameManager.subscribers\n"
            + "click GameManager.ClickCloseReport\nprint GameManager.areYouSureYouWantToCloseDailyReportObject\nclick GameManager.CloseAreYouSureDailyReportClosing\n"
            + "click Comments.LikeComment2\nprefs curStreak\nprint GameManager.subscribers\n"
            + "click GameManager.ReportSponsorView\nclick GameManager.ReportItemView\nclick GameManager.ReportProgressView\n"
            + "click GameManager.ClickCloseReport\nprint GameManager.dailyReport\nprint GameManager.dayText\n", seed: 5);
        Assert.Equal("", host.Errors);
        Assert.Equal("active", host.Value("GameManager.dailyReport"));
        // The subscriber gain depends on the seed, so the test reads it and checks that it was
        // added to the saved 250.
        int gained = int.Parse(host.Value("GameManager.gainedSubs")), subs = int.Parse(host.Value("GameManager.subscribers"));
        Assert.Equal(250 + gained, subs);
        Assert.True(int.Parse(host.Value("GameManager.money")) > 300 && int.Parse(host.Value("allViews")) > 0);
        Assert.Equal(new[] { "False", "False" }, new[] { host.Value("Comments.comment1isGood"), host.Value("Comments.comment2isGood") });
        // A rating's reward is 4% of the gained subscribers, truncated and never below 1. For
        // example, 60 gained gives (int)2.4 = 2, and 10 gained gives 0, raised to 1.
        int reward = System.Math.Max(1, (int)(gained * 0.04f));
        // Disliking the bad comment 1 raises the saved streak from 2 to 3 and adds the reward.
        Assert.Equal(new[] { "3", (subs + reward).ToString() }, new[] { host.Value("curStreak"), host.Value("GameManager.subscribers", 1) });
        // The first attempt to close the report only asks for confirmation; dismissing the
        // question keeps the report open.
        Assert.Equal("active", host.Value("GameManager.areYouSureYouWantToCloseDailyReportObject"));
        // Liking the bad comment 2 resets the streak to 0 and takes back twice the reward, so
        // subscribers end one reward below the report's figure.
        Assert.Equal(new[] { "0", (subs + reward - 2 * reward).ToString() }, new[] { host.Value("curStreak", 1), host.Value("GameManager.subscribers", 2) });
        // Closing after visiting the other report views ends the day, taking the saved day 4 to
        // day 5.
        Assert.Equal(new[] { "inactive", "DAY 5" }, new[] { host.Value("GameManager.dailyReport", 1), host.Value("GameManager.dayText") });
    }
}
