using System.Linq;
using Xunit;

public class ExtrasTests
{
    [Fact]
    public void ASponsorLetterComesIsAcceptedCrushedAndPaysDoubleForDiamonds()
    {
        // DaysTillMail at 1 makes a letter arrive when the report of the first video is closed.
        var host = new Host(Host.Returning(("DaysTillMail", 1)));
        // The reroll costs 2 diamonds (7 to 5) and closes its confirmation; the new sender shows
        // after the 2.5 s wait.
        host.Run(ReportTests.MakeVideo + "click GameManager.ClickCloseReport\nwait 1\nprint Mail.mailHolder\nprint Mail.rewardText\nclick Mail.OpenLetter\nwait 1\nprint Mail.mailSenderText\n"
            + "click Mail.RerollMailItem\nprint Mail.areYouSureRerollHolder\nprint GameManager.diamonds\nwait 2.5\nprint Mail.mailSenderText\n"
            + "click Mail.AcceptLetter\nwait 2\nprint Mail.mailHolder\nprefs CurrentMailItemIndex\nclick GameManager.StartSponsorCrush\nwait 1.5\nprint GameManager.currentObjectHolder.name\n"
            + ReportTests.MakeVideo.Substring(ReportTests.MakeVideo.IndexOf("hold")) + "print GameManager.money\nclick Mail.AddReward true\nprint GameManager.money\nprint GameManager.diamonds\n"
            + "click Mail.AddReward false\nprint GameManager.money\n", seed: 5);
        // Any output on standard error fails the test, not just a crash.
        Assert.Equal("", host.Errors);
        Assert.Equal(new[] { "active", "15", "Chips Inc:", "inactive", "5", "Candy Inc:" }, new[] { host.Value("Mail.mailHolder"), host.Value("Mail.rewardText"), host.Value("Mail.mailSenderText"), host.Value("Mail.areYouSureRerollHolder"), host.Value("GameManager.diamonds"), host.Value("Mail.mailSenderText", 1) });
        // Accepting closes the letter and stores the item index; StartSponsorCrush then loads the
        // sponsor's item.
        Assert.Equal(new[] { "inactive", "8", "Candy_TR5_COLXV" }, new[] { host.Value("Mail.mailHolder", 1), host.Value("CurrentMailItemIndex"), host.Value("GameManager.currentObjectHolder.name") });
        // Money is printed three times: before any reward, after AddReward true, after AddReward
        // false.
        var money = host.Values("GameManager.money").Select(int.Parse).ToArray();
        // The first call adds 30; the second, with false, leaves money unchanged after that.
        Assert.Equal(new[] { money[0] + 30, money[0] + 30 }, money.Skip(1));
        // The doubled reward costs 3 diamonds: 5 to 2.
        Assert.Equal("2", host.Value("GameManager.diamonds", 1));

        // With Test at 1 rather than 7 the player has too few diamonds, so the diamond window
        // opens instead of the confirmation.
        var poor = new Host(Host.Returning(("DaysTillMail", 1), ("Test", 1)));
        poor.Run(ReportTests.MakeVideo + "click GameManager.ClickCloseReport\nwait 1\nclick Mail.RerollMailItem\nprint GameManager.diamondWindow\nprint Mail.areYouSureRerollHolder\n", seed: 5);
        Assert.Equal(new[] { "active", "inactive" }, new[] { poor.Value("GameManager.diamondWindow"), poor.Value("Mail.areYouSureRerollHolder") });
    }

    [Fact]
    public void ATreasureChestDropsPrizeBallsThatPayOutAndTheScreenClosesAfterTheLast()
    {
        var host = new Host(Host.Returning(("Deaths", 1)));
        // The ball count varies, so six slots are printed and pressed; the sums use only the first
        // globalPriceBallAmount of them.
        host.Run("click GameManager.StartTreasureChestCrush false\nwait 1.5\nprint GameManager.currentObjectHolder.name\nhold 8\nwait 4\nprint GameManager.prizeScreenHolder\nprint GameManager.globalPriceBallAmount\n"
            + string.Concat(Enumerable.Range(0, 6).Select(i => $"print GameManager.prizeBalls/{i}/0.moneyReward\nprint GameManager.prizeBalls/{i}/0.diamondReward\npress GameManager.prizeBalls/{i}/0/0\n"))
            + "wait 1.5\nprint GameManager.prizeScreenHolder\nprint GameManager.money\nprint GameManager.diamonds\nprefs chestMoney\nprefs chestOpnd\nprint GameManager.rateTheAppSreen\n"
            + "click GameManager.RateTheGame\nprint Application.openedUrls\nprint GameManager.rateTheAppSreen\n", seed: 5);
        Assert.Equal("TreasureChest", host.Value("GameManager.currentObjectHolder.name"));
        Assert.Equal("active", host.Value("GameManager.prizeScreenHolder"));
        int balls = int.Parse(host.Value("GameManager.globalPriceBallAmount"));
        var moneys = Enumerable.Range(0, balls).Select(i => int.Parse(host.Value($"GameManager.prizeBalls/{i}/0.moneyReward"))).Sum();
        var diamonds = Enumerable.Range(0, balls).Select(i => int.Parse(host.Value($"GameManager.prizeBalls/{i}/0.diamondReward"))).Sum();
        Assert.True(balls >= 4);
        // Prizes add to the 300 money and 7 diamonds of the save; chestMoney holds only the money
        // won.
        Assert.Equal(new[] { "inactive", (300 + moneys).ToString(), (7 + diamonds).ToString(), moneys.ToString(), "1", "active" },
            new[] { host.Value("GameManager.prizeScreenHolder", 1), host.Value("GameManager.money"), host.Value("GameManager.diamonds"), host.Value("chestMoney"), host.Value("chestOpnd"), host.Value("GameManager.rateTheAppSreen") });
        // Only the store scheme of the rating link is checked.
        Assert.Contains("market://", host.Value("Application.openedUrls"));
        Assert.Equal("inactive", host.Value("GameManager.rateTheAppSreen", 1));
    }

    [Fact]
    public void RewardedAdsGiveDiamondsAndChestsAndSayWhenNoAdIsReady()
    {
        var host = new Host(Host.Returning());
        // Each offer is watched once: diamonds 7 to 17, treasure chests 0 to 1.
        const string script = "click GameManager.ClickOfferAdForDiamonds\nprint GameManager.diamondWindow\nclick GameManager.WathAnAdFromTheOffer\nwait 1\nprint GameManager.diamonds\n"
            + "click GameManager.OfferAdForChests\nclick GameManager.WathAnAdFromTheOffer\nwait 1\nprint GameManager.treasureChests\nprint GameManager.popUpMessageText\n";
        host.Run(script + "print Analytics.events\n");
        Assert.Equal("[RewardedAdvert Diamonds=1, RewardedAdvert Chest=1]", host.Value("Analytics.events"));
        Assert.Equal(new[] { "active", "17", "1" }, new[] { host.Value("GameManager.diamondWindow"), host.Value("GameManager.diamonds"), host.Value("GameManager.treasureChests") });

        var noAds = new Host(Host.Returning());
        // Replace changes only the diamond step; the chest step keeps its wait. With --no-ads
        // diamonds stay 7, the cooldown text shows and no chest is added.
        noAds.Run(script.Replace("wait 1\nprint GameManager.diamonds", "print GameManager.diamonds\nprint GameManager.popUpMessageText\nprint GameManager.cantGetAdsButton\nclick GameManager.OpenCantGetAds\nprint GameManager.cantGetAdsWindow"), options: "--no-ads");
        Assert.Equal(new[] { "7", "AD IS ON COOLDOWN", "active", "active", "0" },
            new[] { noAds.Value("GameManager.diamonds"), noAds.Value("GameManager.popUpMessageText"), noAds.Value("GameManager.cantGetAdsButton"), noAds.Value("GameManager.cantGetAdsWindow"), noAds.Value("GameManager.treasureChests") });
    }

    [Fact]
    public void TheStudioScreenGivesItsGiftOnceAndOpensItsLinks()
    {
        var host = new Host(Host.Returning());
        // The gift is given once: diamonds 7 to 12, and the second claim leaves 12.
        host.Run("click GameManager.OpenCredits\nprint GameManager.vellemexScreenObject\nclick GameManager.ClaimFreeGift\nprint GameManager.diamonds\nclick GameManager.ClaimFreeGift\nprint GameManager.diamonds\n"
            + "click GameManager.DownloadDts\nclick GameManager.LikeVellemex\nclick GameManager.FollowVellemex\nprint Application.openedUrls\nprint Analytics.events\n"
            + "click GameManager.CloseVellemexScreen\nwait 1\nprint GameManager.vellemexScreenObject\n");
        Assert.Equal(new[] { "active", "12", "12", "inactive" }, new[] { host.Value("GameManager.vellemexScreenObject"), host.Value("GameManager.diamonds"), host.Value("GameManager.diamonds", 1), host.Value("GameManager.vellemexScreenObject", 1) });
        // The links are expected in the order their buttons were clicked.
        Assert.Equal("[market://details?id=example.studio.otherapp, https://social.example/studio-page/, https://photos.example/studio-page/]", host.Value("Application.openedUrls"));
    }
}
