/*
 * Checks what a player sees at start. Without a save, the tutorial begins with no money. A
 * returning save opens the menu with its saved figures. A save the game judges as cheating shows a
 * warning and sets money to 0.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NewPlayerStartsTheTutorialAndAReturningPlayerTheMenuWithTheSave()
    {
        var host = new Host();
        host.Run("print GameManager.tutorial\nprint GameManager.tutorialPhaseInt\nprint AudioSource.played\nprint GameManager.moneyText\nquit\n");
        Assert.Equal("active", host.Value("GameManager.tutorial"));
        Assert.Equal("-4", host.Value("GameManager.tutorialPhaseInt"));
        // The first tutorial clip is expected among the sounds played at start.
        Assert.Contains("tutorialClips 0", host.Value("AudioSource.played"));
        Assert.Equal("0", host.Value("GameManager.moneyText"));

        var returning = new Host(Host.Returning());
        var script = "print GameManager.tutorial\nprint GameManager.moneyText\nprint GameManager.diamondsText\nprint GameManager.subscribersText\nprint GameManager.dayText\n";
        // Running twice on one save file checks that starting the game leaves the saved figures
        // unchanged.
        for (int run = 0; run < 2; run++)
        {
            returning.Run(script);
            Assert.Equal("null", returning.Value("GameManager.tutorial"));
            Assert.Equal(new[] { "300", "7", "250", "DAY 4" }, new[] { returning.Value("GameManager.moneyText"), returning.Value("GameManager.diamondsText"), returning.Value("GameManager.subscribersText"), returning.Value("GameManager.dayText") });
        }
    }

    [Fact]
    public void ASaveWithTooMuchMoneyIsWipedAsCheating()
    {
        var host = new Host(Host.Save(("TutorialCompleted", 1), ("MoneyAmount", 431), ("ElectricityUsed", 300)));
        host.Run("print GameManager.cheatingDetectedWindow\nprint GameManager.moneyText\nprefs ElectricityUsed\n");
        Assert.Equal("active", host.Value("GameManager.cheatingDetectedWindow"));
        Assert.Equal("0", host.Value("GameManager.moneyText"));
    }
}
