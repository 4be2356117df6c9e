/*
 * Walks a new player through the whole tutorial with timed overlay presses, checking money, the
 * save, the table's durability and the sign-in along the way. A second run on the same save file
 * confirms that the tutorial stays finished.
 */
using System.Linq;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Repeats a 2.2-second wait followed by an overlay button press, the given number of times, to
    /// step through the tutorial's overlay messages.
    /// </summary>
    static string Overlay(int times) => string.Concat(Enumerable.Repeat("wait 2.2\npress GameManager.tutorialOverlayButton\n", times));

    [Fact]
    public void ANewPlayerIsWalkedThroughTheTutorialToItsEnd()
    {
        var host = new Host();
        host.Run(Overlay(6) + "wait 3\nhold 5\nwait 3\nprint GameManager.tutorialPhaseInt\nprint GameManager.money\n"
            + "click GameManager.StoreButtonTutorial\nclick GameManager.ClickPurchaseItemButton Cam1\nclick GameManager.ConfirmPurchase\nwait 3\n"
            + "print GameManager.money\nprefs TutorialCompleted\nprint Collection.tableDurability\n"
            + "click GameManager.PlayButtonTutorialClick\n" + Overlay(2) + "click GameManager.SelectItem1\nhold 6\nwait 3\n" + Overlay(3)
            + "wait 2\n" + string.Concat(Enumerable.Repeat("tap 0 0\n", 16)) + "wait 5\nprint GameManager.dailyReport\n" + Overlay(1)
            + "click GameManager.ReportCommentsView\n" + Overlay(3)
            + "click Comments.LikeComment1\nclick GameManager.DisableCommentHandGuide1\nclick Comments.DisikeComment2\nclick GameManager.DisableCommentHandGuide2\nclick Comments.LikeComment3\n"
            + "click GameManager.ClickCloseReport\nclick GameManager.ClickTutorialWorkshopButton\n" + Overlay(2)
            + "click Collection.ChangeUpgradeButtonAndCameraView Table\n" + string.Concat(Enumerable.Repeat("tap 0 -1\n", 10)) + "print Collection.tableDurability\n" + Overlay(1)
            + "wait 2\nprint GameManager.completedTutorial\nprint GameManager.tutorial\nprint GameManager.money\nprint GameManager.moneyText\nprint Social.localUser.authenticated\n");
        Assert.Equal("", host.Errors);
        Assert.Equal("3", host.Value("GameManager.tutorialPhaseInt"));
        // Money is 25 after the first crush and 0 after buying Cam1, so that camera takes all 25.
        Assert.Equal(new[] { "25", "0" }, host.Values("GameManager.money").Take(2));
        Assert.Equal("1", host.Value("TutorialCompleted"));
        Assert.True(float.Parse(host.Value("Collection.tableDurability")) < 100, "the tutorial crush damages the table");
        Assert.Equal("active", host.Value("GameManager.dailyReport"));
        // Ten taps on the table in its workshop view bring it back to 100.
        Assert.Equal("100", host.Value("Collection.tableDurability", 1));
        Assert.Equal("True", host.Value("GameManager.completedTutorial"));
        Assert.Equal("null", host.Value("GameManager.tutorial"));
        // The money label at the end must match the last stored money value.
        Assert.Equal(host.Value("GameManager.money", 2), host.Value("GameManager.moneyText"));
        // Finishing the tutorial is expected to leave the player signed in.
        Assert.Equal("True", host.Value("Social.localUser.authenticated"));

        host.Run("print GameManager.tutorial\nprint GameManager.completedTutorial\n");
        Assert.Equal("null", host.Value("GameManager.tutorial"));
        Assert.Equal("True", host.Value("GameManager.completedTutorial"));
    }
}
