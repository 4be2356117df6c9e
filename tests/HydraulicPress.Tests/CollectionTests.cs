using System.Linq;
using Xunit;

public class CollectionTests
{
    // 29 items a player can have crushed ('0' not found, '2' crushed): set 1 but its first (Crate) and three new ones, and the sponsor items
    // of the scene's first eight (after the two of each locked set): one short of the collection 2 limit
    static readonly string Save = Host.Returning(("ItemSave", "0" + new string('2', 11) + new string('0', 10) + new string('2', 18)));
    /// <summary>
    /// Colors are compared exactly as the host prints them: white for a crushed slot, dark grey for
    /// one not found.
    /// </summary>
    const string Crushed = "RGBA(1.000, 1.000, 1.000, 1.000)", NotFound = "RGBA(0.200, 0.200, 0.200, 1.000)";

    [Fact]
    public void TheCollectionShowsCrushedItemsAndOpensAnItemsInfoFromItsSlot()
    {
        var host = new Host(Save);
        // Slot 0 of tab 1 is the Crate, '0' in the save, so it shows as not found; slot 1 is
        // crushed.
        host.Run("click GameManager.CollectionOnOff\nprint GameManager.collectionView\nclick GameManager.CollectionTab2\nprint GameManager.collectionTab2locked\nprint GameManager.collection2lockedText\n"
            + "click GameManager.CollectionTab1\nprint GameManager.collectionTab1items/0.transform.childCount\nprint GameManager.collectionTab1items/0/0/0/0.color\nprint GameManager.collectionTab1items/0/1/0/0.color\n"
            + "click GameManager.ClickItemInCollection on GameManager.collectionTab1items/0/1\nprint GameManager.itemInfoHolder\nprint GameManager.itemInfoItemName\n"
            + "click GameManager.NextItem\nprint GameManager.itemInfoItemName\nclick GameManager.CloseItemInfo\nprint GameManager.itemInfoHolder\n"
            + "click GameManager.CollectionTab6\nclick GameManager.CollectionTabX\nprint GameManager.collectionTab6\nprint GameManager.collectionTabX\nclick GameManager.CollectionOnOff\nprint GameManager.collectionView\n");
        // Twenty-nine of the thirty needed keeps tab 2 locked, and its text shows that count.
        Assert.Equal(new[] { "active", "active", "CRUSH 29/30 UNIQUE ITEMS", "25", NotFound, Crushed }, new[] { host.Value("GameManager.collectionView"), host.Value("GameManager.collectionTab2locked"),
            host.Value("GameManager.collection2lockedText"), host.Value("GameManager.collectionTab1items/0.transform.childCount"), host.Value("GameManager.collectionTab1items/0/0/0/0.color"), host.Value("GameManager.collectionTab1items/0/1/0/0.color") });
        Assert.Equal("active", host.Value("GameManager.itemInfoHolder"));
        // The two names must differ, or NextItem did not move the info panel on.
        Assert.NotEqual(host.Value("GameManager.itemInfoItemName"), host.Value("GameManager.itemInfoItemName", 1));
        Assert.Equal(new[] { "inactive", "inactive", "active", "inactive" }, new[] { host.Value("GameManager.itemInfoHolder", 1), host.Value("GameManager.collectionTab6"), host.Value("GameManager.collectionTabX"), host.Value("GameManager.collectionView", 1) });
    }

    [Fact]
    public void ASetUnlocksAtItsLimitAfterTheReportAndTheCollectionBox()
    {
        var host = new Host(Save);
        // With seed 7 the first offered item is the Crate, the one uncrushed item of set 1, so
        // this crush is the thirtieth.
        host.Run("click GameManager.ClickPlayButton\nwait 1\nclick GameManager.SelectItem1\nprint GameManager.currentObjectHolder.name\nhold 8\nwait 3\n" + string.Concat(Enumerable.Repeat("tap 0 0\n", 14))
            + "wait 4\nprint GameManager.rewardString\nclick GameManager.ClickCloseReport\nwait 2\nprint GameManager.rewardScreen\nclick GameManager.ClaimAfterReportReward\nwait 2\n"
            + "print GameManager.currentObjectHolder.name\nhold 8\nwait 5\nprint GameManager.unlockedScreen\nclick GameManager.CloseUnlockedScreen\nwait 1\nprint GameManager.unlockedScreen\n"
            + "click GameManager.CollectionOnOff\nclick GameManager.CollectionTab2\nprint GameManager.collectionTab2items\nprint GameManager.collectionTab2locked\n"
            + "click GameManager.CollectionOnOff\nclick GameManager.ClickPlayButton\nwait 1\nprint GameManager.eligibleObjects.Count\n", seed: 7);
        // The unlock screen appears only after the report reward is claimed and the CollectionBox
        // that follows is crushed.
        Assert.Equal(new[] { "Crate_TR1_COL1V", "collection2", "active", "CollectionBox", "active", "inactive" }, new[] { host.Value("GameManager.currentObjectHolder.name"), host.Value("GameManager.rewardString"),
            host.Value("GameManager.rewardScreen"), host.Value("GameManager.currentObjectHolder.name", 1), host.Value("GameManager.unlockedScreen"), host.Value("GameManager.unlockedScreen", 1) });
        // The eligible count is read on the next play, after set 2 is open.
        Assert.Equal(new[] { "active", "inactive", "50" }, new[] { host.Value("GameManager.collectionTab2items"), host.Value("GameManager.collectionTab2locked"), host.Value("GameManager.eligibleObjects.Count") });
    }

    [Fact]
    public void CollabItemsAreDiscoveredWhenTheirRequirementIsReached()
    {
        // The save starts at six total crushes, the figure in the requirement text; the discovery
        // screen with its two entries shows only after the report closes.
        var host = new Host(Host.Returning(("totCrushes", 6)));
        host.Run(ReportTests.MakeVideo + "click GameManager.ReportProgressView\nprint GameManager.progressScrollList.transform.childCount\n"
            + "click GameManager.ClickRequirement on GameManager.progressScrollList/1/3\nprint GameManager.popUpMessageText\nclick GameManager.ClickCloseReport\n"
            + "print GameManager.discoveryScreen\nprint GameManager.discoveryScrollList.transform.childCount\nclick GameManager.CloseDiscoveryScreen\nprint GameManager.discoveryScreen\n", seed: 7);
        Assert.Equal(new[] { "2", "CRUSH 6 ITEMS", "active", "2", "inactive" }, new[] { host.Value("GameManager.progressScrollList.transform.childCount"), host.Value("GameManager.popUpMessageText"),
            host.Value("GameManager.discoveryScreen"), host.Value("GameManager.discoveryScrollList.transform.childCount"), host.Value("GameManager.discoveryScreen", 1) });
    }
}
