/*
 * Checks merchandise orders held in the save. Each order slot is written as nine prefs keys. The
 * game charges the cost when an order is confirmed, counts down its time, pays the prize when it
 * is claimed and saves the new state. The test seeds two waiting orders in state 2 and walks them
 * through confirm, decline, wait and claim, then runs a second Host on the same save file to check
 * that the states were kept.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MerchandiseTests
{
    /// <summary>
    /// Builds the nine save entries for order slot n. Time and startTime get the same value, so the
    /// order starts with its whole duration left, and both cost and prize are paid in money.
    /// </summary>
    static (string, object)[] Order(int n, int state, int cost, int prize, float time, string item) => new (string, object)[] {
        ($"order{n}state", state), ($"order{n}time", time), ($"order{n}startTime", time), ($"order{n}waitCrushes", 0), ($"order{n}costIdentifier", "money"),
        ($"order{n}costAmount", cost), ($"order{n}prizeIdentifier", "money"), ($"order{n}prizeAmount", prize), ($"order{n}merchandeItemIdentifier", item) };

    [Fact]
    public void OrdersArePaidForRunTheirTimeAreClaimedAndKept()
    {
        var save = new List<(string, object)> { ("TouchesList", 600) };
        save.AddRange(Order(1, 2, 10, 50, 20f, "Shirt"));
        save.AddRange(Order(2, 2, 1000, 3000, 600f, "Mug"));
        var host = new Host(Host.Returning(save.ToArray()));
        host.Run("print MerchandiseManager.storeButtonMerchandiseNotificationHolder\nprint MerchandiseManager.merchandiseTabNotificationHolder\nclick MerchandiseManager.ConfirmOrder2\nprint GameManager.popUpMessageText\nprint MerchandiseManager.order2state\nclick MerchandiseManager.DeclineOrder2\n"
            + "print MerchandiseManager.order2state\nprint MerchandiseManager.order2waitCrushes\nclick MerchandiseManager.ConfirmOrder1\nprint GameManager.money\nprint MerchandiseManager.order1state\n"
            + "print MerchandiseManager.order1durationText\nwait 5\nprint MerchandiseManager.order1time\nclick MerchandiseManager.ClickOrder1\nprint MerchandiseManager.order1state\nwait 16\nprint MerchandiseManager.order1state\n"
            + "click MerchandiseManager.ClickOrder1\nprint GameManager.money\nprint MerchandiseManager.order1state\n" + ReportTests.MakeVideo + "print MerchandiseManager.order2waitCrushes\n", seed: 3);
        // Both notification holders show while orders are waiting in state 2.
        Assert.Equal(new[] { "active", "active" }, new[] { host.Value("MerchandiseManager.storeButtonMerchandiseNotificationHolder"), host.Value("MerchandiseManager.merchandiseTabNotificationHolder") });
        // Order 2 costs 1000 against 300 money, so confirming it fails and it stays in state 2;
        // declining it then moves it to state 1.
        Assert.Equal(new[] { "NOT ENOUGH MONEY", "2", "1" }, new[] { host.Value("GameManager.popUpMessageText"), host.Value("MerchandiseManager.order2state"), host.Value("MerchandiseManager.order2state", 1) });
        // The game sets how many crushes the declined order waits, so the test reads that number
        // instead of fixing it.
        int wait = int.Parse(host.Value("MerchandiseManager.order2waitCrushes"));
        // Confirming order 1 takes its cost of 10 from 300, leaving 290, and sets state 3. After 5
        // of its 20 seconds, 15 remain and a click leaves it in state 3; after 16 more seconds it
        // reaches state 4.
        Assert.Equal(new[] { "290", "3", "20s", "15", "3", "4" }, new[] { host.Value("GameManager.money"), host.Value("MerchandiseManager.order1state"), host.Value("MerchandiseManager.order1durationText"),
            host.Value("MerchandiseManager.order1time"), host.Value("MerchandiseManager.order1state", 1), host.Value("MerchandiseManager.order1state", 2) });
        // Claiming adds the 50 prize to 290 for 340 and returns the slot to state 1. The one crush
        // in MakeVideo cuts order 2's wait by one.
        Assert.Equal(new[] { "340", "1", (wait - 1).ToString() }, new[] { host.Value("GameManager.money", 1), host.Value("MerchandiseManager.order1state", 3), host.Value("MerchandiseManager.order2waitCrushes", 1) });

        // A second run on the same save file shows that both states and the wait were written to
        // it.
        host.Run("print MerchandiseManager.order1state\nprint MerchandiseManager.order2state\nprint MerchandiseManager.order2waitCrushes\n");
        Assert.Equal(new[] { "1", "1", (wait - 1).ToString() }, new[] { host.Value("MerchandiseManager.order1state"), host.Value("MerchandiseManager.order2state"), host.Value("MerchandiseManager.order2waitCrushes") });
    }
}
