using System.Linq;
using Xunit;

public class CrushTests
{

    /// <summary>
    /// Every crush starts this way; the one second wait gives the choose window time to open before
    /// a slot is clicked.
    /// </summary>
    const string Choose = "click GameManager.ClickPlayButton\nwait 1\n";
    static float F(Host h, string path, int nth = 0) => float.Parse(h.Value(path, nth));
    /// <summary>
    /// localScale prints as "x, y, z"; index 1 is the Y axis the press flattens.
    /// </summary>
    static float ScaleY(Host h, int nth) => float.Parse(h.Value("GameManager.currentObject.transform.localScale", nth).Split(',')[1]);

    [Fact]
    public void HoldingCrushesTheChosenItemFlatAndReleasingLetsItRecover()
    {
        var host = new Host(Host.Returning());
        // A 2.7 s hold flattens the item partway; after release it regains height and pressure
        // falls. The 6 s hold then finishes it, so gameOn is False, Day goes from 4 to 5 and
        // totCrushes to 1.
        host.Run(Choose + "print GameManager.chooseItemWindow\nclick GameManager.SelectItem1\nhold 2.7\n"
            + "print GameManager.currentObject.transform.localScale\nprint GameManager.pressure\nprint Collection.crusherDurability\nwait 1\n"
            + "print GameManager.currentObject.transform.localScale\nprint GameManager.pressure\nhold 6\nprint GameManager.gameOn\nprefs Day\nprefs totCrushes\nwait 2\nprint GameManager.editPhase\n", seed: 5);
        Assert.Equal("active", host.Value("GameManager.chooseItemWindow"));
        Assert.True(ScaleY(host, 0) < 1f && F(host, "GameManager.pressure") > 0 && F(host, "Collection.crusherDurability") < 100);
        Assert.True(ScaleY(host, 1) > ScaleY(host, 0) && F(host, "GameManager.pressure", 1) < F(host, "GameManager.pressure"));
        Assert.Equal(new[] { "False", "5", "1", "True" }, new[] { host.Value("GameManager.gameOn"), host.Value("Day"), host.Value("totCrushes"), host.Value("GameManager.editPhase") });

        const string picks = "print GameManager.itemSlot1/0/0.sprite\nprint GameManager.itemSlot2/0/0.sprite\nprint GameManager.itemSlot3/0/0.sprite\n";
        // Ten '2' marks set the first ten items of allObjects as crushed; the rerolled offer must
        // include none of them.
        var rerolling = new Host(Host.Returning(("ItemSave", new string('2', 10))));
        // The paid offer must stay the same after escaping and choosing again, and again in a new
        // process on the same save.
        rerolling.Run("print GameManager.allObjects\n" + Choose + "click GameManager.ReRollItems\nwait 2\n" + picks + "key escape\nwait 1\n" + Choose + picks, seed: 3);
        // allObjects prints as "[a, b, ...]"; the first ten names are the ones marked crushed.
        var crushed = rerolling.Value("GameManager.allObjects").Trim('[', ']').Split(", ").Take(10);
        // Six sprite lines: three after the reroll, three after reopening.
        var paid = rerolling.Last.Where(l => l.Contains("/0/0.sprite")).ToList();
        rerolling.Run(Choose + picks, seed: 3);
        Assert.Equal(paid.Take(3), paid.Skip(3));
        Assert.Equal(paid.Take(3), rerolling.Last);
        // Each line is "path = name"; only the part after " = " is compared with item names.
        Assert.Empty(paid.Select(l => l.Split(" = ")[1]).Intersect(crushed));
    }

    [Fact]
    public void ABrokenPartPausesTheCrushUntilContinuedForDiamondsOrDiscarded()
    {
        // A table durability of 4 breaks the table during the 3 s hold, which pauses the crush.
        var host = new Host(Host.Returning(("TableDurability", 4f)));
        const string pause = Choose + "click GameManager.SelectItem2\nprint GameManager.currentObjectHolder.name\nhold 3\nprint GameManager.gameOn\nwait 1.5\nprint GameManager.pauseCrushHolder\nprint GameManager.pauseReasonText\nprint GameManager.pauseCrushPublishButton\n";
        // Continuing costs 3 diamonds (7 to 4) and sets the table back to 100; the crush then
        // finishes and Day becomes 5.
        host.Run(pause + "click GameManager.PayDiamondsForContinueCrush\nprint GameManager.diamonds\nprint Collection.tableDurability\nprint GameManager.gameOn\nhold 8\nprint GameManager.currentObject\nprefs Day\n", seed: 5);
        Assert.Equal("Phone_TR7_COL1V", host.Value("GameManager.currentObjectHolder.name"));
        Assert.Equal(new[] { "False", "active", "YOUR TABLE BROKE!", "active" }, new[] { host.Value("GameManager.gameOn"), host.Value("GameManager.pauseCrushHolder"), host.Value("GameManager.pauseReasonText"), host.Value("GameManager.pauseCrushPublishButton") });
        Assert.Equal(new[] { "4", "100", "True" }, new[] { host.Value("GameManager.diamonds"), host.Value("Collection.tableDurability"), host.Value("GameManager.gameOn", 1) });
        Assert.Equal(new[] { "inactive", "5" }, new[] { host.Value("GameManager.currentObject"), host.Value("Day") });

        var discarding = new Host(Host.Returning(("TableDurability", 4f)));
        // Discarding counts one failed crush and leaves Day at 4.
        discarding.Run(pause + "click GameManager.Discard\nwait 1.5\nprint GameManager.pauseCrushHolder\nprint GameManager.allButtons\nprefs failCrushes\nprefs Day\n", seed: 5);
        Assert.Equal(new[] { "inactive", "active", "1", "4" }, new[] { discarding.Value("GameManager.pauseCrushHolder", 1), discarding.Value("GameManager.allButtons"), discarding.Value("failCrushes"), discarding.Value("Day") });

        var publishing = new Host(Host.Returning(("TableDurability", 4f)));
        // The holder is printed before the crush too, so a pause screen already open at start
        // fails the test. Publishing still moves Day to 5.
        publishing.Run("print GameManager.pauseCrushHolder\n" + pause + "click GameManager.PublishUnfinishedVideo\nwait 3\nprint GameManager.UploadScreen\nprefs Day\n", seed: 5);
        Assert.Equal(new[] { "inactive", "active", "active", "5" }, new[] { publishing.Value("GameManager.pauseCrushHolder"), publishing.Value("GameManager.pauseCrushHolder", 1), publishing.Value("GameManager.UploadScreen"), publishing.Value("Day") });
    }

    [Fact]
    public void AFreezeStopsPressureAndDamageAndWithoutOneTheStoreOpens()
    {
        // One freeze in the save: using it leaves 0, so the second use opens the store.
        var host = new Host(Host.Returning(("Freezes", 1)));
        host.Run(Choose + "click GameManager.SelectItem1\nwait 0.5\nclick GameManager.ClickUseFreeze\nprint GameManager.freezes\nhold 3\n"
            + "print GameManager.pressure\nprint Collection.crusherDurability\nprint GameManager.currentObject.transform.localScale\nclick GameManager.ClickUseFreeze\nprint GameManager.store\n", seed: 5);
        // Under the freeze a 3 s hold builds no pressure and leaves crusher durability at 100, yet
        // the item still flattens.
        Assert.Equal(new[] { "0", "0", "100" }, new[] { host.Value("GameManager.freezes"), host.Value("GameManager.pressure"), host.Value("Collection.crusherDurability") });
        Assert.True(ScaleY(host, 0) < 1f, "the item is still crushed");
        Assert.Equal("active", host.Value("GameManager.store"));
    }
}
