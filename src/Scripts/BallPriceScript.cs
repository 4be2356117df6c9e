/*
 * Pays a prize ball's four rewards into GameManager's counters when its child button is clicked,
 * adds each to the matching chest figure in DataCollection, saves money and refreshes the money,
 * diamond, repair and freeze displays. All balls share GameManager.globalPriceBallAmount, and the
 * claim that brings it to zero or below closes the prize screen.
 */
using UnityEngine;
using UnityEngine.UI;

//On a prize ball of the treasure chest: pays out what GameManager.PrizeScreen put in it when the player clicks it.
public class BallPriceScript : MonoBehaviour
{
    public int moneyReward;
    public int diamondReward;
    public int repairReward;
    public int freezeReward;

    private void Awake()
    {
        transform.GetChild(0).GetComponent<Button>().onClick.AddListener(ClaimPrize);
    }

    public void ClaimPrize()
    {
        // Disabling the button first stops a second click on the same ball from paying out again.
        transform.GetChild(0).GetComponent<Button>().interactable = false;
        GameManager.money += moneyReward;
        GameManager.diamonds += diamondReward;
        GameManager.repairs += repairReward;
        GameManager.freezes += freezeReward;
        DataCollection.dataInstance.AddData(DataCollection.extrasMoneyFromChest, moneyReward);
        DataCollection.dataInstance.AddData(DataCollection.extrasDiaFromChest, diamondReward);
        DataCollection.dataInstance.AddData(DataCollection.extrasRepairsFromChest, repairReward);
        DataCollection.dataInstance.AddData(DataCollection.extrasFreezesFromChest, freezeReward);
        GameManager.gameInstance.SaveMoney();
        Collection.collectionInstance.AddMoneyVisually(moneyReward);
        Collection.collectionInstance.AddDiamondsVisually(diamondReward);
        GameManager.gameInstance.UpdateRepairsText();
        GameManager.gameInstance.UpdateFreezesText();
        SoundManager.soundInstance.ClaimRewardSoundFunction();

        // Counting down the shared total means only the last ball claimed closes the screen,
        // whichever ball it is.
        GameManager.globalPriceBallAmount--;
        if (GameManager.globalPriceBallAmount <= 0)
        {
            GameManager.gameInstance.ClosePrizeScreen();
        }
    }
}
