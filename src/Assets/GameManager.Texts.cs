/*
 * Drives the game's on-screen numbers and small UI pieces from state held on GameManager and on
 * the static members of Collection, Mail and SoundManager.soundInstance. ViewsVisual is a
 * coroutine that plays the daily report bonuses one after another. It needs the viewsBeforeTrends,
 * viewsAfterNtrend and subsAfter* values to be filled in before it starts. The counter updaters
 * either write a text at once or start a short delay coroutine that writes it and then plays an
 * animation and a sound. The rest wears down machine-part optimizers, builds streak pop-up text,
 * runs the quit dialog and copies positions between sliders and scroll rects in both directions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine. A view step plays only when the total
    /// after that trend is higher than the total before it, so trends that added nothing are
    /// skipped. For example, with before 100, after1 100 and after2 150, trend 1 is skipped and
    /// trend 2 slides in showing "+" and the formatted 150. The text shows the running total, not
    /// the difference. The subscriber bonus steps come after all view steps.
    /// </summary>
    public IEnumerator ViewsVisual()
    {
        // Pause placed in front of every bonus step. With seven possible steps, a full report
        // takes up to 0.25 + 7 × 0.5 seconds plus frame waits.
        float waitTime = 0.5f;

        Animator viewsTextAnimator = dailyReportViewsText.GetComponent<Animator>();
        Animator subsTextAnimator = dailyReportSubChange.GetComponent<Animator>();

        // Short lead-in so the report page can appear before the first step.
        yield return new WaitForSeconds(0.25f);

        if (viewsAfter1trend > viewsBeforeTrends)
        {
            yield return new WaitForSeconds(waitTime);
            // The bool is raised here and lowered one frame later, pulsing the animator once per
            // step so the next step can raise it again.
            viewsTextAnimator.SetBool("State", true);
            // Sound plays only while page 1 of the report is visible. The text and slide
            // animations still run when it is hidden.
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
            dailyReportTrend1.GetComponent<Animator>().SetTrigger("Slide");
            // Writes the cumulative total after trend 1, passed through
            // Collection.grandsAndMillions, with a leading "+".
            dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsAfter1trend) + "";
            yield return new WaitForEndOfFrame();
            viewsTextAnimator.SetBool("State", false);
        }
        // Compares with the previous trend's total rather than with viewsBeforeTrends, so each
        // trend is judged only by what it added.
        if (viewsAfter2trend > viewsAfter1trend)
        {
            yield return new WaitForSeconds(waitTime);
            viewsTextAnimator.SetBool("State", true);
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
            dailyReportTrend2.GetComponent<Animator>().SetTrigger("Slide");
            dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsAfter2trend) + "";
            yield return new WaitForEndOfFrame();
            viewsTextAnimator.SetBool("State", false);
        }
        if (viewsAfter3trend > viewsAfter2trend)
        {
            yield return new WaitForSeconds(waitTime);
            viewsTextAnimator.SetBool("State", true);
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
            dailyReportTrend3.GetComponent<Animator>().SetTrigger("Slide");
            dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsAfter3trend) + "";
            yield return new WaitForEndOfFrame();
            viewsTextAnimator.SetBool("State", false);
        }
        if (viewsAfter4trend > viewsAfter3trend)
        {
            yield return new WaitForSeconds(waitTime);
            viewsTextAnimator.SetBool("State", true);
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
            dailyReportTrend4.GetComponent<Animator>().SetTrigger("Slide");
            dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsAfter4trend) + "";
            yield return new WaitForEndOfFrame();
            viewsTextAnimator.SetBool("State", false);
        }
        if (viewsAfter5trend > viewsAfter4trend)
        {
            yield return new WaitForSeconds(waitTime);
            viewsTextAnimator.SetBool("State", true);
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
            dailyReportTrend5.GetComponent<Animator>().SetTrigger("Slide");
            dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsAfter5trend) + "";
            yield return new WaitForEndOfFrame();
            viewsTextAnimator.SetBool("State", false);
        }
        // The reaction step runs only when clickedReactInteger is exactly 1. Any other value skips
        // it.
        if (clickedReactInteger == 1)
        {
            yield return new WaitForSeconds(waitTime);
            subsTextAnimator.SetBool("State", true);
            dailyReportReaction1.GetComponent<Animator>().SetTrigger("Slide");
            // Non-negative changes get a "+" prefix, while negative numbers already carry their
            // own minus sign. For example, 0 shows "+0" and -3 shows "-3".
            if (subsAfterReaction1 >= 0)
            {
                dailyReportSubChange.text = "+" + subsAfterReaction1;
            }
            else
            {
                dailyReportSubChange.text = "" + subsAfterReaction1;
            }
            if (dailyReportPage1.activeInHierarchy == true)
            {
                SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
            }
			yield return new WaitForEndOfFrame();
			subsTextAnimator.SetBool("State", false);
		}
		// Reaction, start reaction and slow motion all write to the same text, so the last step
		// that runs is the value left on screen.
		if(usedStartReactionThisGame == true)
		{
			yield return new WaitForSeconds(waitTime);
			subsTextAnimator.SetBool("State", true); 
			dailyReportStartReaction1.GetComponent<Animator>().SetTrigger("Slide");
			if(subsAfterStartReaction >= 0)
			{
				dailyReportSubChange.text = "+" + subsAfterStartReaction;
			}
			else
			{
				dailyReportSubChange.text = "" + subsAfterStartReaction;
			}
			if (dailyReportPage1.activeInHierarchy == true)
			{
				SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
			}
			yield return new WaitForEndOfFrame();
			subsTextAnimator.SetBool("State", false);
		}
		// Slow-motion bonus step, applied last among the subscriber steps.
		if (successfulSlowMotion == true)
		{
			yield return new WaitForSeconds(waitTime);
			subsTextAnimator.SetBool("State", true);
			dailyReportSlowMotion.GetComponent<Animator>().SetTrigger("Slide");
			if (subsAfterSlowMotion >= 0)
			{
				dailyReportSubChange.text = "+" + subsAfterSlowMotion;
			}
			else
			{
				dailyReportSubChange.text = "" + subsAfterSlowMotion;
			}
			if (dailyReportPage1.activeInHierarchy == true)
			{
				SoundManager.soundInstance.DailyReportExtraViewsAndSubs();
			}
			yield return new WaitForEndOfFrame();
			subsTextAnimator.SetBool("State", false);
		}
    }

    /// <summary>
    /// Removes the five saved trend keys and their count, so a later load finds no stored trends.
    /// Each key is checked before it is deleted.
    /// </summary>
    public void DeleteSavedTrends()
    {
        // deletes the trends 
        if (PlayerPrefs.HasKey("Trend1"))
        {
            PlayerPrefs.DeleteKey("Trend1");
        }
        if (PlayerPrefs.HasKey("Trend2"))
        {
            PlayerPrefs.DeleteKey("Trend2");
        }
        if (PlayerPrefs.HasKey("Trend3"))
        {
            PlayerPrefs.DeleteKey("Trend3");
        }
        if (PlayerPrefs.HasKey("Trend4"))
        {
            PlayerPrefs.DeleteKey("Trend4");
        }
        if (PlayerPrefs.HasKey("Trend5"))
        {
            PlayerPrefs.DeleteKey("Trend5");
        }
        if (PlayerPrefs.HasKey("AmountOfTrends"))
        {
            PlayerPrefs.DeleteKey("AmountOfTrends");
        }
    }

    /// <summary>
    /// Clears all five item-slot keys without checking first whether they exist.
    /// </summary>
    public void DeleteSavedItemSlots()
    {
        // deletes the items in the item slots
        PlayerPrefs.DeleteKey("Slot1item");
        PlayerPrefs.DeleteKey("Slot2item");
        PlayerPrefs.DeleteKey("Slot3item");
        PlayerPrefs.DeleteKey("Slot4item");
        PlayerPrefs.DeleteKey("Slot5item");
    }


    /// <summary>
    /// The repair count is shown in two places, the main view and the store, and both are refreshed
    /// together.
    /// </summary>
    public void UpdateRepairsText()
    {
        repairsText.text = "" + repairs;
        repairsInStoreText.text = "" + repairs;
    }

    /// <summary>
    /// Freeze count, mirrored in the main view and the store in the same way as repairs.
    /// </summary>
    public void UpdateFreezesText()
    {
        freezesText.text = "" + freezes;
        freezesInStoreText.text = "" + freezes;
    }

    public void UpdateTreasureChestText()
    {
        treasureChestsText.text = "" + treasureChests;
    }

    /// <summary>
    /// Refreshes every counter at once. Here diamonds go through Collection.grandsAndMillions,
    /// while the immediate and delayed diamond updaters write the raw number.
    /// </summary>
    public void UpdateTexts()
    {
        treasureChestsText.text = "" + treasureChests;
        repairsText.text = "" + repairs;
        repairsInStoreText.text = "" + repairs;
        freezesText.text = "" + freezes;
        freezesInStoreText.text = "" + freezes;
        dayText.text = "DAY " + day;

        // The lenny object is shown whenever the decimal day number contains "69" anywhere. Days
        // 69, 169 and 690 match, but 96 does not.
        if (day.ToString().Contains("69"))
        {
            lenny.SetActive(true);
        }
        else
        {
            lenny.SetActive(false);
        }

        diamondsText.text = Collection.grandsAndMillions(diamonds) + "";
        moneyText.text = Collection.grandsAndMillions(money) + "";
        subscribersText.text = Collection.grandsAndMillions(subscribers) + "";
    }

    /// <summary>
    /// Same day text and lenny check as UpdateTexts, plus a bounce animation.
    /// </summary>
    public void UpdateDay()
    {
        dayText.text = "DAY " + day;

        if (day.ToString().Contains("69"))
        {
            lenny.SetActive(true);
        }
        else
        {
            lenny.SetActive(false);
        }

        // Plays the bounce every time, even when the day text did not change.
        dayTextBounceAnimation.Play();

    }

    /// <summary>
    /// amount is the new total to display, not a change. In the delayed path loseAnim is ignored,
    /// and the coroutine always plays the animation and the sound. In the immediate path the
    /// animation runs only when loseAnim is true, and no sound plays for subscribers.
    /// </summary>
    public void UpdateSubs(int amount, bool delayed, bool loseAnim)
    {
        if (delayed)
        {
            StartCoroutine(SubUpdateDelay(amount));
        }
        else
        {
            subscribersText.text = Collection.grandsAndMillions(amount) + "";
            if (loseAnim == true)
            {
                subTextAnimation.Play();
            }
        }

    }
    /// <summary>
    /// Same pattern as UpdateSubs, except the immediate path also plays the money sound together
    /// with the animation.
    /// </summary>
    public void UpdateMoney(int amount, bool delayed, bool loseAnim)
    {
        if (delayed)
        {
            StartCoroutine(MoneyUpdateDelay(amount));
        }
        else
        {
            moneyText.text = Collection.grandsAndMillions(amount) + "";
            if (loseAnim == true)
            {
                moneyTextAnimation.Play();
                SoundManager.soundInstance.AddMoneyFunction();
            }
        }
    }

    /// <summary>
    /// Same pattern again, but the diamond count is written unformatted.
    /// </summary>
    public void UpdateDiamonds(int amount, bool delayed, bool loseAnim)
    {
        if (delayed)
        {
            StartCoroutine(DiamondUpdateDelay(amount));
        }
        else
        {
            diamondsText.text = amount + "";
            if (loseAnim == true)
            {
                diamondTextAnimation.Play();
                SoundManager.soundInstance.AddDiamondFunction();
            }
        }
    }

    /// <summary>
    /// Waits 0.3 s, writes the text and starts the animation, then plays the sound 0.1 s later.
    /// Overlapping calls run independently, so whichever finishes its wait last leaves its value on
    /// screen.
    /// </summary>
    IEnumerator SubUpdateDelay(int amount)
    {
        yield return new WaitForSeconds(0.3f);

        subscribersText.text = Collection.grandsAndMillions(amount) + "";
        subTextAnimation.Play();
        yield return new WaitForSeconds(0.1f);

        SoundManager.soundInstance.AddSubsFunction();
    }

    /// <summary>
    /// Money version of the delayed update, with the same 0.3 s and 0.1 s timing.
    /// </summary>
    IEnumerator MoneyUpdateDelay(int amount)
    {
        yield return new WaitForSeconds(0.3f);

        moneyText.text = Collection.grandsAndMillions(amount) + "";
        moneyTextAnimation.Play();
        yield return new WaitForSeconds(0.1f);

        SoundManager.soundInstance.AddMoneyFunction();
    }

    /// <summary>
    /// Diamond version. Like UpdateDiamonds, it writes the raw number.
    /// </summary>
    IEnumerator DiamondUpdateDelay(int amount)
    {
        yield return new WaitForSeconds(0.3f);

        diamondsText.text = amount + "";
        diamondTextAnimation.Play();
        yield return new WaitForSeconds(0.1f);

        SoundManager.soundInstance.AddDiamondFunction();
    }

    /// <summary>
    /// Each of the five parts is checked on its own. Its optimizer drops by 25 only when the part's
    /// durability is at or below the current optimizer value, and it is then saved and its visuals
    /// refreshed. For example, with optimizer 100 and durability 80, there is no bounce and the
    /// optimizer drops to 75. On the next call, 80 is above 75, so nothing changes.
    /// </summary>
    public void DamageItemsRunTime(bool shakeCam)
    {
        if (Collection.tableDurability <= Collection.tableOptimizer)
        {
            // The top-bar bounce is tested against the value before the decrement, so the first
            // drop from 100 does not bounce.
            if (Collection.tableOptimizer < 100)
            {
                Collection.collectionInstance.BounceTopBarFills("Table");
            }
            Collection.tableOptimizer -= 25;
            // Saving happens inside each branch, so one call can save up to five times.
            Collection.collectionInstance.SaveOptimizers();
            Collection.collectionInstance.UpdateVisuals(false, true, "Table", shakeCam, false);
        }
        if (Collection.crusherDurability <= Collection.crusherOptimizer)
        {
            if (Collection.crusherOptimizer < 100)
            {
                Collection.collectionInstance.BounceTopBarFills("Crusher");
            }
            Collection.crusherOptimizer -= 25;
            Collection.collectionInstance.SaveOptimizers();
            Collection.collectionInstance.UpdateVisuals(false, true, "Crusher", shakeCam, false);
        }
        if (Collection.frameDurability <= Collection.frameOptimizer)
        {
            if (Collection.frameOptimizer < 100)
            {
                Collection.collectionInstance.BounceTopBarFills("Frame");
            }
            Collection.frameOptimizer -= 25;
            Collection.collectionInstance.SaveOptimizers();
            Collection.collectionInstance.UpdateVisuals(false, true, "Frame", shakeCam, false);
        }
        if (Collection.gearDurability <= Collection.gearOptimizer)
        {
            if (Collection.gearOptimizer < 100)
            {
                Collection.collectionInstance.BounceTopBarFills("Gear");
            }
            Collection.gearOptimizer -= 25;
            Collection.collectionInstance.SaveOptimizers();
            Collection.collectionInstance.UpdateVisuals(false, true, "Gear", shakeCam, false);
        }
        if (Collection.pumpDurability <= Collection.pumpOptimizer)
        {
            if (Collection.pumpOptimizer < 100)
            {
                Collection.collectionInstance.BounceTopBarFills("Pump");
            }
            Collection.pumpOptimizer -= 25;
            Collection.collectionInstance.SaveOptimizers();
            Collection.collectionInstance.UpdateVisuals(false, true, "Pump", shakeCam, false);
        }
    }

    /// <summary>
    /// Raycasts the current mouse position through every raycaster known to the current
    /// EventSystem. It returns true if any UI element was hit.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>
    /// The category comes from which flame sprite the report shows, and the count comes from the
    /// number in the text beside it. int.TryParse sets amount to 0 when the text is not a number,
    /// replacing the starting value of 1. For example, the toy sprite with text "3" gives "3 TOYS
    /// IN A ROW". A sprite that matches none of the seven leaves the word "empty" in the message.
    /// </summary>
    public void ClickItemStreakDailyReport()
    {
        string category = "empty";
        int amount = 1;
        Sprite spriteToCheck = dailyReportItemStreakImage.sprite;
        int.TryParse(dailyReportItemStreakText.text.ToString(), out amount);
        if (spriteToCheck == toyFlameSprite)
        {
            category = "TOY";
            // The plural form is used only above 1, so counts of 0 and 1 stay singular.
            if (amount > 1)
            {
                category = "TOYS";
            }
        }
        else if (spriteToCheck == foodFlameSprite)
        {
            category = "FOOD";
            if (amount > 1)
            {
                category = "FOODS";
            }
        }
        else if (spriteToCheck == houseFlameSprite)
        {
            category = "HOUSE ITEM";
            if (amount > 1)
            {
                category = "HOUSE ITEMS";
            }
        }
        else if (spriteToCheck == explosiveFlameSprite)
        {
            category = "EXPLOSIVE";
            if (amount > 1)
            {
                category = "EXPLOSIVES";
            }
        }
        else if (spriteToCheck == electronicsFlameSprite)
        {
            category = "ELECTRONIC";
            if (amount > 1)
            {
                category = "ELECTRONICS";
            }
        }
        else if (spriteToCheck == sportFlameSprite)
        {
            category = "SPORT ITEM";
            if (amount > 1)
            {
                category = "SPORT ITEMS";
            }
        }
        else if (spriteToCheck == clothingFlameSprite)
        {
            category = "ACCESSORY";
            if (amount > 1)
            {
                category = "ACCESSORIES";
            }
        }
        string message = amount + " " + category + " IN A ROW";
        ShowPopUpMessage(message);
    }
    /// <summary>
    /// Same message logic as ClickItemStreakDailyReport, but it reads the current trend streak's
    /// flame image and amount text.
    /// </summary>
    public void ClickItemStreakChooseItem()
    {
        string category = "empty";
        int amount = 1;
        Sprite spriteToCheck = currentTrendStreakFlameImage.sprite;
        int.TryParse(currentTrendStreakAmountText.text.ToString(), out amount);
        if (spriteToCheck == toyFlameSprite)
        {
            category = "TOY";
            if (amount > 1)
            {
                category = "TOYS";
            }
        }
        else if (spriteToCheck == foodFlameSprite)
        {
            category = "FOOD";
            if (amount > 1)
            {
                category = "FOODS";
            }
        }
        else if (spriteToCheck == houseFlameSprite)
        {
            category = "HOUSE ITEM";
            if (amount > 1)
            {
                category = "HOUSE ITEMS";
            }
        }
        else if (spriteToCheck == explosiveFlameSprite)
        {
            category = "EXPLOSIVE";
            if (amount > 1)
            {
                category = "EXPLOSIVES";
            }
        }
        else if (spriteToCheck == electronicsFlameSprite)
        {
            category = "ELECTRONIC";
            if (amount > 1)
            {
                category = "ELECTRONICS";
            }
        }
        else if (spriteToCheck == sportFlameSprite)
        {
            category = "SPORT ITEM";
            if (amount > 1)
            {
                category = "SPORT ITEMS";
            }
        }
        else if (spriteToCheck == clothingFlameSprite)
        {
            category = "ACCESSORY";
            if (amount > 1)
            {
                category = "ACCESSORIES";
            }
        }
        string message = amount + " " + category + " IN A ROW";
        ShowPopUpMessage(message);
    }

    /// <summary>
    /// Each button's State is 1 while its panel is active in the hierarchy and 0 otherwise. Only
    /// the store and collection buttons are handled.
    /// </summary>
    public void UpdateAllButtonAnimators()
    {
        if (store.activeInHierarchy == true)
        {
            storeButtonAnimator.SetInteger("State", 1);
        }
        else
        {
            storeButtonAnimator.SetInteger("State", 0);
        }
        if (collectionView.activeInHierarchy == true)
        {
            collectionButtonAnimator.SetInteger("State", 1);
        }
        else
        {
            collectionButtonAnimator.SetInteger("State", 0);
        }
    }

    /// <summary>
    /// Marks the quit dialog as the current window. A pending mail countdown takes priority over
    /// everything else. Otherwise the chest count decides the message, and the second chest check
    /// overwrites the first. For example, with 2 chests both checks pass and the "multiple chests"
    /// text wins.
    /// </summary>
    public void OpenQuitMenu()
    {
        currentWindow = "confirmquit";
        if(Mail.daysTillMail > 0)
        {
            // Chooses "crushes" or "crush" depending on whether more than one remains.
            if(Mail.daysTillMail > 1)
            {
                areYouSureToQuitMessageText.text = "You only have " + Mail.daysTillMail + " crushes till collaboration! Maybe stay for a little longer?";
            }
            else
            {
                areYouSureToQuitMessageText.text = "You only have " + Mail.daysTillMail + " crush till collaboration! Maybe stay for a little longer?";
            }
        }
        else
        {
            areYouSureToQuitMessageText.text = "You're about to exit Hydraulic Press Pocket";
            if(treasureChests > 0)
            {
                areYouSureToQuitMessageText.text = "Hold on! You have a chest! At least open that before you exit!";
            }
            if(treasureChests> 1)
            {
                areYouSureToQuitMessageText.text = "Hold on! You have multiple chests! At least open them before you exit!";
            }
        }
            // The dialog is shown whichever message was chosen.
            areYouSureToQuitHolder.SetActive(true);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Always returns to "menu", whatever window was open before the dialog.
    /// </summary>
    public void CloseQuitMenu()
    {
        areYouSureToQuitHolder.SetActive(false);
        currentWindow = "menu";
    }

    /// <summary>
    /// Copies slider positions into their scroll rects. Collection tabs are updated only while
    /// their tab is active. Statistics, progress and store lists are updated on every call.
    /// </summary>
    public void SliderUpdates()
    {
        if (collectionTab1.activeInHierarchy == true)
        {
            collection1scrollRect.verticalNormalizedPosition = collection1slider.normalizedValue;
        }

        if (collectionTab2.activeInHierarchy == true)
        {
            collection2scrollRect.verticalNormalizedPosition = collection2slider.normalizedValue;
        }

        if (collectionTab3.activeInHierarchy == true)
        {
            collection3scrollRect.verticalNormalizedPosition = collection3slider.normalizedValue;
        }

        if (collectionTab4.activeInHierarchy == true)
        {
            collection4scrollRect.verticalNormalizedPosition = collection4slider.normalizedValue;
        }

        if (collectionTab5.activeInHierarchy == true)
        {
            collection5scrollRect.verticalNormalizedPosition = collection5slider.normalizedValue;
        }

        if (collectionTab6.activeInHierarchy == true)
        {
            collection6scrollRect.verticalNormalizedPosition = collection6slider.normalizedValue;
        }

        if (collectionTabX.activeInHierarchy == true)
        {
            collectionXscrollRect.verticalNormalizedPosition = collectionXslider.normalizedValue;
        }

        statistics1scrollRect.verticalNormalizedPosition = statistics1slider.normalizedValue;

        statistics2scrollRect.verticalNormalizedPosition = statistics2slider.normalizedValue;
        statistics3scrollRect.verticalNormalizedPosition = statistics3slider.normalizedValue;
        statistics4scrollRect.verticalNormalizedPosition = statistics4slider.normalizedValue;
        statistics5scrollRect.verticalNormalizedPosition = statistics5slider.normalizedValue;

        progressPageScrollRect.verticalNormalizedPosition = progressPageSlider.normalizedValue;
        storeCameraPageScrollRect.verticalNormalizedPosition = storeCameraSlider.normalizedValue;
        storeIapPageScrollRect.verticalNormalizedPosition = storeIapSlider.normalizedValue;
        storeMerchandiseScrollRect.verticalNormalizedPosition = storeMerchandiseSlider.normalizedValue;
    }

    /// <summary>
    /// The reverse of SliderUpdates: copies scroll rect positions back into the sliders, so moving
    /// a list moves its slider. The same active-tab rule applies.
    /// </summary>
    public void UpdateSlidersByScrollingRects()
    {

        if (collectionTab1.activeInHierarchy == true)
        {
            collection1slider.normalizedValue = collection1scrollRect.verticalNormalizedPosition;
        }

        if (collectionTab2.activeInHierarchy == true)
        {
            collection2slider.normalizedValue = collection2scrollRect.verticalNormalizedPosition;
        }

        if (collectionTab3.activeInHierarchy == true)
        {
            collection3slider.normalizedValue = collection3scrollRect.verticalNormalizedPosition;
        }

        if (collectionTab4.activeInHierarchy == true)
        {
            collection4slider.normalizedValue = collection4scrollRect.verticalNormalizedPosition;
        }

        if (collectionTab5.activeInHierarchy == true)
        {
            collection5slider.normalizedValue = collection5scrollRect.verticalNormalizedPosition;
        }

        if (collectionTab6.activeInHierarchy == true)
        {
            collection6slider.normalizedValue = collection6scrollRect.verticalNormalizedPosition;
        }

        if (collectionTabX.activeInHierarchy == true)
        {
            collectionXslider.normalizedValue = collectionXscrollRect.verticalNormalizedPosition;
        }

        statistics1slider.normalizedValue = statistics1scrollRect.verticalNormalizedPosition;

        statistics2slider.normalizedValue = statistics2scrollRect.verticalNormalizedPosition;
        statistics3slider.normalizedValue = statistics3scrollRect.verticalNormalizedPosition;
        statistics4slider.normalizedValue = statistics4scrollRect.verticalNormalizedPosition;
        statistics5slider.normalizedValue = statistics5scrollRect.verticalNormalizedPosition;
        progressPageSlider.normalizedValue = progressPageScrollRect.verticalNormalizedPosition;
        storeCameraSlider.normalizedValue = storeCameraPageScrollRect.verticalNormalizedPosition;
        storeIapSlider.normalizedValue = storeIapPageScrollRect.verticalNormalizedPosition;
        storeMerchandiseSlider.normalizedValue = storeMerchandiseScrollRect.verticalNormalizedPosition;
    }

}
