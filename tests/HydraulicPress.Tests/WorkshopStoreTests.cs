/*
 * Covers the workshop and the store: tapping a part repairs it, upgrades and cameras cost money,
 * and repairs and freezes cost diamonds. Each result is checked again in a second run on the same
 * save file. Part durabilities, repairs and diamonds are set in the save so that repair amounts
 * and prices can be traced from known starting values.
 */
using System.Linq;
using Xunit;

public class WorkshopStoreTests
{
    [Fact]
    public void TappingAPartRepairsItAndUpgradesCostMoneyAndAreKept()
    {
        // The workshop starts with the table at 50, the crusher at 40, the gear at 60 and one full
        // repair.
        var host = new Host(Host.Returning(("TableDurability", 50f), ("CrusherDurability", 40f), ("GearDurability", 60f), ("Repairs", 1)));
        // A tap at 0 -1 hits the table and one at 0 6 hits the crusher, but a tap only repairs the
        // part whose view is selected. The first crusher tap, made in table view, leaves the
        // crusher at 40.
        host.Run("click GameManager.OpenWorkshop\nprint GameManager.workshopHolder\nclick Collection.ChangeUpgradeButtonAndCameraView Table\ntap 0 -1\ntap 0 -1\nprint Collection.tableDurability\n"
            + "tap 0 6\nprint Collection.crusherDurability\nclick Collection.ChangeUpgradeButtonAndCameraView Crusher\ntap 0 6\nprint Collection.crusherDurability\nclick Collection.PressUpgrade\nprint Collection.confirmationHolder\n"
            + "click Collection.ChangeUpgradeButtonAndCameraView Frame\nclick Collection.PressUpgrade\nprint Collection.confirmationHolder\nclick Collection.ConfirmUpgrade\nprint GameManager.money\nprefs FrameLevel\nwait 1\n"
            + "click Collection.ChangeUpgradeButtonAndCameraView Pump\nclick Collection.PressUpgrade\nclick Collection.ConfirmUpgrade\nprint GameManager.popUpMessageText\nprint GameManager.money\nprefs PumpLevel\n"
            + "click Collection.RepairAllToFullWithRepairs\nprint GameManager.repairs\nprint Collection.gearDurability\nclick GameManager.ClickCloseWorkshop\nwait 1\nprint GameManager.workshopHolder\n");
        // Each tap adds 5: two table taps take 50 to 60, and one crusher tap in the crusher's own
        // view takes 40 to 45. Upgrade in the crusher view opens no confirmation.
        Assert.Equal(new[] { "active", "60", "40", "45", "inactive" }, new[] { host.Value("GameManager.workshopHolder"), host.Value("Collection.tableDurability"),
            host.Value("Collection.crusherDurability"), host.Value("Collection.crusherDurability", 1), host.Value("Collection.confirmationHolder") });
        // The frame upgrade costs 200 of the 300 money, leaving 100, and raises FrameLevel to 2.
        Assert.Equal(new[] { "active", "100", "2" }, new[] { host.Value("Collection.confirmationHolder", 1), host.Value("GameManager.money"), host.Value("FrameLevel") });
        // The pump upgrade costs more than the 100 left, so it fails, money stays at 100 and the
        // level stays at 1.
        Assert.Equal(new[] { "NOT ENOUGH MONEY", "100", "1" }, new[] { host.Value("GameManager.popUpMessageText"), host.Value("GameManager.money", 1), host.Value("PumpLevel") });
        // The single repair brings every part to full, which the gear going from 60 to 100 shows.
        Assert.Equal(new[] { "0", "100", "inactive" }, new[] { host.Value("GameManager.repairs"), host.Value("Collection.gearDurability"), host.Value("GameManager.workshopHolder", 1) });

        host.Run("print Collection.currentFrameLevel\nprint Collection.tableDurability\nprint GameManager.money\n");
        // The next run shows the frame level, the repaired table and the money were all saved.
        Assert.Equal(new[] { "2", "100", "100" }, new[] { host.Value("Collection.currentFrameLevel"), host.Value("Collection.tableDurability"), host.Value("GameManager.money") });
    }

    [Fact]
    public void CamerasCostMoneyRepairsAndFreezesCostDiamondsAndPurchasesAreKept()
    {
        var host = new Host(Host.Returning(("Test", 14)));
        // StoreOnOff false opens the store. Cam2 costs 75 of the 300, leaving 225, and buying Cam5
        // fails. FullRepair3 is closed once without buying before it is bought.
        host.Run("click GameManager.StoreOnOff false\nprint GameManager.store\nclick GameManager.ClickPurchaseItemButton Cam2\nprint GameManager.storeConfirmPurchaseWindow\nclick GameManager.ConfirmPurchase\nprint GameManager.money\nwait 1\n"
            + "click GameManager.ClickPurchaseItemButton Cam5\nclick GameManager.ConfirmPurchase\nprint GameManager.popUpMessageText\nprint GameManager.money\nwait 1\n"
            + "click GameManager.ClickPurchaseItemButton Freezes3\nclick GameManager.ConfirmPurchase\nwait 1\nclick GameManager.ClickPurchaseItemButton FullRepair3\nclick GameManager.CloseConfirmPurchaseClick\nwait 1\n"
            + "click GameManager.ClickPurchaseItemButton FullRepair3\nclick GameManager.ConfirmPurchase\nprint GameManager.diamonds\nprint GameManager.freezes\nprint GameManager.repairs\nwait 1\n"
            + "click GameManager.ClickPurchaseItemButton Freezes1\nclick GameManager.ConfirmPurchase\nprint GameManager.diamondWindow\nprint GameManager.brirarioRepairerPriceText\nprint GameManager.renvivoPriceText\n");
        Assert.Equal(new[] { "active", "active", "225", "NOT ENOUGH MONEY", "225" }, new[] { host.Value("GameManager.store"), host.Value("GameManager.storeConfirmPurchaseWindow"),
            host.Value("GameManager.money"), host.Value("GameManager.popUpMessageText"), host.Value("GameManager.money", 1) });
        // The diamond, freeze and repair counts after buying are read here and compared with the
        // next run's save.
        var bought = new[] { host.Value("GameManager.diamonds"), host.Value("GameManager.freezes"), host.Value("GameManager.repairs") };
        // Buying Freezes1 is expected to open the diamond window instead, and both price labels
        // read N/A.
        Assert.Equal(new[] { "active", "N/A", "N/A" }, new[] { host.Value("GameManager.diamondWindow"), host.Value("GameManager.brirarioRepairerPriceText"), host.Value("GameManager.renvivoPriceText") });

        host.Run("print GameManager.money\nprint GameManager.diamonds\nprint GameManager.freezes\nprint GameManager.repairs\nprint GameManager.hasCam2\nclick GameManager.ClickPurchaseItemButton Cam1\nprint GameManager.storeConfirmPurchaseWindow\nprint GameManager.currentCamInt\n");
        Assert.Equal(new[] { "225" }.Concat(bought).Append("True"), new[] { host.Value("GameManager.money"), host.Value("GameManager.diamonds"), host.Value("GameManager.freezes"), host.Value("GameManager.repairs"), host.Value("GameManager.hasCam2") });
        // Seven diamonds remain after Freezes3 and FullRepair3.
        Assert.Equal("7", bought[0]);
        // Clicking Cam1 opens no confirmation and leaves camera 1 selected.
        Assert.Equal(new[] { "inactive", "1" }, new[] { host.Value("GameManager.storeConfirmPurchaseWindow"), host.Value("GameManager.currentCamInt") });
    }

    [Fact]
    public void TheRepairerMendsThePartsAfterACrushOnlyWhenItIsOwned()
    {
        // Starts a fresh Host with the table at 60 and the repairer owned or not, makes the same
        // seed-5 video, and returns the table's durability.
        string TableAfterCrush(int owned)
        {
            var host = new Host(Host.Returning(("TableDurability", 60f), ("hasPurchasedBrirario", owned)));
            host.Run(ReportTests.MakeVideo + "print Collection.tableDurability\n", seed: 5);
            return host.Value("Collection.tableDurability");
        }
        // The seed-5 crush takes 20.2 from 60, leaving 39.8. With the repairer owned, the table
        // ends 25 higher, at 64.8.
        Assert.Equal(new[] { "39.8", "64.8" }, new[] { TableAfterCrush(0), TableAfterCrush(1) });
    }
}
