/*
 * Runs one crush round of the press game, from picking an item to the curtain screens that follow
 * it. The slot buttons, the sponsored crush and the treasure-chest crush each put an object into
 * currentObjectHolder and then call StartCrush. StartCrush resets the per-round flags, rolls the
 * power section and the difficulty meter, folds the five trend slots into trendMultiplier, and
 * derives press and recovery speeds from the item's ItemScript before it sets gameOn. After the
 * round, EditingPhase sets editPhase, UploadingPhase switches to uploadPhase, and
 * FinishedUploading clears endCurtainsPhase before it hands off to FinishedMakingTheVideo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Waits for the end of the current frame and then for delay seconds before it writes the
    /// animator's State, so even a zero delay writes only after this frame has rendered.
    /// </summary>
    IEnumerator BounceTrendImages(Animator anim, int state, float delay)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(delay);
        anim.SetInteger("State", state);
    }

    /// <summary>
    /// Tints both the regular and the sponsored play button: the enabled colour when no collection
    /// part is broken, the disabled colour otherwise. Only the colour changes here;
    /// StartSponsorCrush makes the same AnyPartIsBroken check on its own before it starts.
    /// </summary>
    public void PlayButtonColors()
    {
        if (!Collection.AnyPartIsBroken())
        {
            playButtonImage.color = enabledButtonColor;
            sponsoredPlayButtonImage.color = enabledButtonColor;
        }
        else
        {
            playButtonImage.color = disabledButtonColor;
            sponsoredPlayButtonImage.color = disabledButtonColor;
        }
    }

    /// <summary>
    /// Opens the extra item slot window. It prices the super reroll by progress tier, shows the
    /// purchase price for the next locked slot, hides the other panels and then activates the
    /// window with its animator reset.
    /// </summary>
    public void OpenGetMoreItemSlots(bool clickSound)
    {
        currentWindow = "getmoreitemslots";
        // The first limit that the total crushed count falls below decides the price. With
        // limitForCollection2 at 20 and limitForCollection3 at 50, a count of 30 fails the first
        // test and passes the second, so the price is 7. A count at or above limitForCollection6
        // costs 25.
        if (amountOfCrushedItemsTotalIndependent < limitForCollection2)
        {
            currentSuperRerollPrice = 5;
        }
        else if (amountOfCrushedItemsTotalIndependent < limitForCollection3)
        {
            currentSuperRerollPrice = 7;
        }
        else if (amountOfCrushedItemsTotalIndependent < limitForCollection4)
        {
            currentSuperRerollPrice = 10;
        }
        else if (amountOfCrushedItemsTotalIndependent < limitForCollection5)
        {
            currentSuperRerollPrice = 15;
        }
        else if (amountOfCrushedItemsTotalIndependent < limitForCollection6)
        {
            currentSuperRerollPrice = 20;
        }
        else
        {
            currentSuperRerollPrice = 25;
        }
        // Concatenating with an empty string turns the int price into display text.
        superRerollPriceText.text = currentSuperRerollPrice + "";

        if (clickSound)
        {
            SoundManager.soundInstance.ClickSoundFunction();
        }

        // adText stays empty when amountOfItemsToBeShown is outside 3 to 5. At 5 the price text is
        // not written, so it keeps whatever an earlier call put there.
        string adText = "";
        if (amountOfItemsToBeShown == 3)
        {
            adText = "4TH ITEM SLOT";
            // A price at or below 0.1 counts as not set, so a price of 0 shows as N/A instead of
            // as a number.
            if(itemSlot4inAppPurchasePrice > 0.1f)
            {
                itemslotIapPriceText.text = itemSlot4inAppPurchasePrice + "";
            }
            else
            {
                itemslotIapPriceText.text = "N/A";
            }
        }
        if (amountOfItemsToBeShown == 4)
        {
            adText = "5TH ITEM SLOT";
            if (itemSlot5inAppPurchasePrice > 0.1f)
            {
                itemslotIapPriceText.text = itemSlot5inAppPurchasePrice + "";
            }
            else
            {
                itemslotIapPriceText.text = "N/A";
            }
        }
        if (amountOfItemsToBeShown == 5)
        {
            adText = "THANK YOU!";
        }

        // Closes the same three panels that ableToStartTheGame checks, so that only this window
        // shows.
        store.SetActive(false);
        statistics.SetActive(false);
        collectionView.SetActive(false);
        SoundManager.soundInstance.CurtainShowSoundFunction();
        // Sets State 0 before activation so the window opens in its show state;
        // CloseGetMoreItemSlots later sets it to 1.
        getMoreItemSlotsAnim.SetInteger("State", 0);
        getMoreItemSlots.SetActive(true);
        getMoreItemSlotsAdText.text = adText + "";
        gameInstance.SwitchCurrencyFunction(1, false);
        UpdateAllButtonAnimators();
    }

    /// <summary>
    /// Returns false while the store, the statistics or the collection panel is active in the
    /// hierarchy, so a slot tapped through an overlay does nothing.
    /// </summary>
    bool ableToStartTheGame()
    {
        bool isAble = true;
        if (store.activeInHierarchy ||statistics.activeInHierarchy || collectionView.activeInHierarchy)
        {
            isAble = false;
        }
        return isAble;
    }

    /// <summary>
    /// Slots 1 and 2 have no unlock check. This takes the object at the slot's rolled index in
    /// eligibleObjects, copies the slot's trend into currentItemTrending for StartCrush's
    /// multiplier, hides the choose window and starts a crush that is neither sponsored nor
    /// cosmetic.
    /// </summary>
    public void SelectItem1()
    {
        if(ableToStartTheGame())
        {
            SoundManager.soundInstance.ClickSoundFunction();
            chooseItemWindow.SetActive(false);
            currentObjectHolder = eligibleObjects[randomSlot1item];
            currentItemTrending = currentSlot1trend;
            StartCrush(false, false);
        }
    }

    /// <summary>
    /// Same flow as SelectItem1, using slot 2's rolled index and trend.
    /// </summary>
    public void SelectItem2()
    {
        if (ableToStartTheGame())
        {
            SoundManager.soundInstance.ClickSoundFunction();
            chooseItemWindow.SetActive(false);
            currentObjectHolder = eligibleObjects[randomSlot2item];
            currentItemTrending = currentSlot2trend;
            StartCrush(false, false);
        }
    }

    /// <summary>
    /// Slot 3 works only once amountOfItemsToBeShown is at least 3. Below that, a player past the
    /// tutorial gets the purchase window and anyone else gets a popup. OpenGetMoreItemSlots is
    /// passed false because the click sound has already played above.
    /// </summary>
    public void SelectItem3()
    {
        if (ableToStartTheGame())
        {
            SoundManager.soundInstance.ClickSoundFunction();
            if (amountOfItemsToBeShown >= 3)
            {
                chooseItemWindow.SetActive(false);
                currentObjectHolder = eligibleObjects[randomSlot3item];
                currentItemTrending = currentSlot3trend;
                StartCrush(false, false);
            }
            else
            {
                if (completedTutorial)
                {
                    OpenGetMoreItemSlots(false);
                }
                else
                {
                    //popup message
                    ShowPopUpMessage("NOT YET AVAILABLE");
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as SelectItem3, with slot 4 unlocking at amountOfItemsToBeShown of 4 or more.
    /// </summary>
    public void SelectItem4()
    {
        if (ableToStartTheGame())
        {
            SoundManager.soundInstance.ClickSoundFunction();
            if (amountOfItemsToBeShown >= 4)
            {
                chooseItemWindow.SetActive(false);
                currentObjectHolder = eligibleObjects[randomSlot4item];
                currentItemTrending = currentSlot4trend;
                StartCrush(false, false);
            }
            else
            {
                if (completedTutorial)
                {
                    OpenGetMoreItemSlots(false);
                }
                else
                {
                    //popup message
                    ShowPopUpMessage("NOT YET AVAILABLE");
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as SelectItem3, with slot 5 unlocking only when amountOfItemsToBeShown reaches
    /// 5.
    /// </summary>
    public void SelectItem5()
    {
        if (ableToStartTheGame())
        {
            SoundManager.soundInstance.ClickSoundFunction();
            if (amountOfItemsToBeShown >= 5)
            {
                chooseItemWindow.SetActive(false);
                currentObjectHolder = eligibleObjects[randomSlot5item];
                currentItemTrending = currentSlot5trend;
                StartCrush(false, false);
            }
            else
            {
                if (completedTutorial)
                {
                    OpenGetMoreItemSlots(false);
                }
                else
                {
                    //popup message
                    ShowPopUpMessage("NOT YET AVAILABLE");
                }
            }
        }
    }

    /// <summary>
    /// Sets currentWindow back to the choose-item state, plays the hide animation, and leaves
    /// deactivation to the delayed coroutine.
    /// </summary>
    public void CloseGetMoreItemSlots()
    {
        currentWindow = "showchooseitem";
        getMoreItemSlotsAnim.SetInteger("State", 1);
        StartCoroutine(CloseGetMoreItemSlotsWithDelay());
    }

    IEnumerator CloseGetMoreItemSlotsWithDelay()
    {
        SoundManager.soundInstance.CurtainHideSoundFunction();
        yield return new WaitForSeconds(0.5f);
        // Checks State again after the half second. If OpenGetMoreItemSlots reopened the window in
        // the meantime, State is 0 again and the window stays active.
        if (getMoreItemSlotsAnim.GetInteger("State") == 1)
        {
            getMoreItemSlots.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a sponsored crush on Mail.selectedObject only when no collection part is broken.
    /// Setting currentItemTrending to -1 matches none of StartCrush's trend cases 1 to 7, so the
    /// multiplier stays at 1. The crush itself starts after a one-second coroutine. If a part is
    /// broken, a popup names the part and the currency display is switched back when no overlay is
    /// open.
    /// </summary>
    public void StartSponsorCrush()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        if (!Collection.AnyPartIsBroken())
        {
            ableToManouverGlobal = false;
            currentItemTrending = -1;
            trendMultiplier = 1;
            store.SetActive(false);
            statistics.SetActive(false);
            collectionView.SetActive(false);
            SoundManager.soundInstance.CurtainShowSoundFunction();
            Mail.mailInstance.ReturnRegularPlayButton();
            allButtons.SetActive(false);
            cameraHolderAnim.SetInteger("State", 10);
            currentObjectHolder = Mail.selectedObject;
            // When the curtain is already visible, its animator goes back to state 0 so that the
            // show animation plays again.
            if (showChooseItemCurtainObject.activeInHierarchy)
            {
                chooseItemsUIcurtainAnim.SetInteger("State", 0);
            }
            Mail.mailInstance.HideShowIncomingMail(1);
            showChooseItemCurtainObject.SetActive(true);
            StartCoroutine(SponsorCrushStartStuff());
        }
        else
        {
            // The message is built from whatever string BrokenPart returns.
            ShowPopUpMessage("YOUR " + Collection.BrokenPart() + " IS BROKEN");
            if (!store.activeInHierarchy && !collectionView.activeInHierarchy && !statistics.activeInHierarchy) {
                SwitchCurrencyFunction(1, false);
            }
        }
    }

    /// <summary>
    /// The one-second wait lets the curtain show before StartCrush sets the curtain animator to
    /// state 1.
    /// </summary>
    IEnumerator SponsorCrushStartStuff()
    {
        yield return new WaitForSeconds(1f);
        gameInstance.SwitchCurrencyFunction(1, false);
        StartCrush(true, false);
    }

    /// <summary>
    /// Picks an eight-character meter string from the list for the player's difficulty tier. Each
    /// character becomes one section's damage value and indexes difficultyColos for that section's
    /// colour.
    /// </summary>
    public void DetermineMeterAndMeterPoints()
    {
        string finalMeterString = "00000000";
        // Beginner is the default. The later ifs are not else-ifs, so each tier that is reached
        // overrides the one before it and the highest tier wins. A count equal to
        // limitForCollection4 passes the tests for tiers 2, 3 and 4 and ends on HardMeters.
        finalMeterString = BeginnerMeters[UnityEngine.Random.Range(0, BeginnerMeters.Count)];

        if(amountOfCrushedItemsTotalIndependent >= limitForCollection2)
        {
            finalMeterString = EasyMeters[UnityEngine.Random.Range(0, EasyMeters.Count)];
        }
        if (amountOfCrushedItemsTotalIndependent >= limitForCollection3)
        {
            finalMeterString = MediumMeters[UnityEngine.Random.Range(0, MediumMeters.Count)];
        }
        if (amountOfCrushedItemsTotalIndependent >= limitForCollection4)
        {
            finalMeterString = HardMeters[UnityEngine.Random.Range(0, HardMeters.Count)];
        }
        if (amountOfCrushedItemsTotalIndependent >= limitForCollection5)
        {
            finalMeterString = extremeMeters[UnityEngine.Random.Range(0, extremeMeters.Count)];
        }
        if (amountOfCrushedItemsTotalIndependent >= limitForCollection6)
        {
            finalMeterString = superExtremeMeters[UnityEngine.Random.Range(0, superExtremeMeters.Count)];
        }
        // When thisIsCheatBuild is set, the string comes from MediumMeters whatever the progress.
        if (thisIsCheatBuild)
        {
            finalMeterString = MediumMeters[UnityEngine.Random.Range(0, MediumMeters.Count)];
        }
        // Each character is parsed through a one-character string, so every chosen string needs at
        // least eight digits, each a valid index into difficultyColos. For example, "12300321"
        // gives section 1 a damage of 1 and section 4 a damage of 0.
        meterSection1damage = int.Parse(finalMeterString[0] + "");
        meterSection1image.color = difficultyColos[meterSection1damage];

        meterSection2damage = int.Parse(finalMeterString[1] + "");
        meterSection2image.color = difficultyColos[meterSection2damage];

        meterSection3damage = int.Parse(finalMeterString[2] + "");
        meterSection3image.color = difficultyColos[meterSection3damage];

        meterSection4damage = int.Parse(finalMeterString[3] + "");
        meterSection4image.color = difficultyColos[meterSection4damage];

        meterSection5damage = int.Parse(finalMeterString[4] + "");
        meterSection5image.color = difficultyColos[meterSection5damage];

        meterSection6damage = int.Parse(finalMeterString[5] + "");
        meterSection6image.color = difficultyColos[meterSection6damage];

        meterSection7damage = int.Parse(finalMeterString[6] + "");
        meterSection7image.color = difficultyColos[meterSection7damage];

        meterSection8damage = int.Parse(finalMeterString[7] + "");
        meterSection8image.color = difficultyColos[meterSection8damage];
    }

    /// <summary>
    /// Starts a cosmetic crush of the treasure chest item, or offers an ad for chests when none are
    /// left. Although of its name, cannotContinue being true is what lets the crush go ahead; any
    /// blocking panel that is open sets it to false.
    /// </summary>
    public void StartTreasureChestCrush(bool fromOpenNow)
    {
        SoundManager.soundInstance.ClickSoundFunction();
        bool cannotContinue = true;
        // When the call comes from fromOpenNow, an open store or the choose-item window state does
        // not block the start.
        if (!fromOpenNow)
        {
            if (store.activeInHierarchy)
            {
                cannotContinue = false;
            }
            if (currentWindow == "showchooseitem")
            {
                cannotContinue = false;
            }
        }
        if (statistics.activeInHierarchy)
        {
            cannotContinue = false;
        }
        if (chooseItemWindow.activeInHierarchy)
        {
            cannotContinue = false;
        }
        if (workshopHolder.activeInHierarchy)
        {
            cannotContinue = false;
        }
        if (collectionView.activeInHierarchy)
        {
            cannotContinue = false;
        }
        // Also requires that no game is running or paused in either pause mode.
        if (!gameOn && !gamePaused && cannotContinue && !gamePausedAlternative) {
                if (treasureChests > 0)
                {
                    // The reduced chest count is saved before the crush begins. rewardString is
                    // set to "chest" before the crush starts.
                    treasureChests -= 1;
                    SaveMoney();
                    UpdateTreasureChestText();
                    cameraHolderAnim.SetInteger("State", 10);
                    currentObjectHolder = treasureChestItemObject;
                    rewardString = "chest";
                    StartCrush(false, true);
                }
                else
                {
                    OfferAdForChests();
                }
            }
    }

    /// <summary>
    /// Both bubble handlers only show a popup message.
    /// </summary>
    public void ClickSlowMotionBubble()
    {
        ShowPopUpMessage("SLOW MO ENABLED");
    }

    public void ClickPowerChargeBubble()
    {
        ShowPopUpMessage("INCREASED PRESSING SPEED");
    }

    /// <summary>
    /// Prepares and starts one round. It expects currentObjectHolder, and for normal crushes
    /// currentItemTrending, to be set before the call. It resets the per-round flags, rolls the
    /// bonuses, the power section and the meter, computes trendMultiplier, loads the item's stats,
    /// and sets gameOn last.
    /// </summary>
    public void StartCrush(bool sponsored, bool cosmetic)
    {
        powerSectionAnimator.SetInteger("State", 0);
        haloAnimator.SetInteger("State", 0);
        SoundManager.selectedReactionCommentGood = null;
        SoundManager.selectedReactionCommentBad = null;
        ableToManouverGlobal = false;
        pressObject.transform.position = new Vector3(0, 8, 0);
        // Every unlock requirement on both object lists has progressed cleared and oldProgress set
        // to its current progress, which gives this round a starting baseline.
        foreach (GameObject item in colXobjects)
        {
            if (item.GetComponent<ItemUnlockRequirement>() != null)
            {
                item.GetComponent<ItemUnlockRequirement>().progressed = false;
                item.GetComponent<ItemUnlockRequirement>().oldProgress = item.GetComponent<ItemUnlockRequirement>().progress;
            }
        }
        foreach (GameObject item in visualOnlyObjects)
        {
            if (item.GetComponent<ItemUnlockRequirement>() != null)
            {
                item.GetComponent<ItemUnlockRequirement>().progressed = false;
                item.GetComponent<ItemUnlockRequirement>().oldProgress = item.GetComponent<ItemUnlockRequirement>().progress;
            }
        }
        gamePaused = false;
        gamePausedAlternative = false;
        ableToPress = true;
        ableToTakeDamage = true;
        usedBombThisGame = false;
        usedFreezeThisGame = false;
        usedDiamondThisGame = false;
        usedTreasureChestThisGame = false;
        usedReactionThisGame = false;
        usedStartReactionThisGame = false;
        usedSlowMotionBonusThisGame = false;
        successfulSlowMotion = false;
        usedRepairThisGame = false;

        // A cosmetic crush repairs all parts to full. Otherwise Random.Range(1, 3) on ints returns
        // 1 or 2, because the upper bound is excluded, so StartReaction shows half the time. It is
        // forced to 1 before the tutorial is complete and in the cheat build.
        if (cosmetic)
        {
            Collection.collectionInstance.RepairAllToFull(false);
        }
        else
        {
            int randomRoll = UnityEngine.Random.Range(1, 3);
            if (!completedTutorial)
            {
                randomRoll = 1;
            }
            if (thisIsCheatBuild)
            {
                randomRoll = 1;
            }
            if (randomRoll == 1)
            {
                ShowScreenSideBonus("StartReaction");
            }
        }

        //power section stuff
        powerSectionModifier = 1;
        frozenMeterIsOn = false;
        powerChargeOnAnimator.SetInteger("State", 0);
        isOnPowerSection = false;
        // Random.Range(2, 9) returns 2 to 8, and the sections sit 45 degrees apart. Section 2
        // gives 157.5 − 45 = 112.5 degrees; section 8 gives 157.5 − 315 = −157.5 degrees.
        currentPowerSection = UnityEngine.Random.Range(2, 9);
        float newZangle = 157.5f - (45 * (currentPowerSection - 1));
        powerSectionObject.transform.localEulerAngles = new Vector3(0, 0, newZangle);
        pressure = 0;
        midgameBonusOfferedThisGame = false;
        frozenMeterIsOn = false;
        foreach (GameObject item in frozenMeterItems)
        {
            item.SetActive(false);
        }
        startParticles.Play();
        SoundManager.soundInstance.StartGameSound();
        SoundManager.soundInstance.CurtainHideSoundFunction();

        // Only players past the tutorial get the repair animation with argument 1 and the mail
        // hide.
        if (completedTutorial)
        {
            Collection.collectionInstance.FullRepairWholeAnimFunction(1);
            Mail.mailInstance.HideShowIncomingMail(1);
        }
        cosmeticCrush = cosmetic;

        sponsoredCrush = sponsored;
        claimedSponsorReward = false;
        successfulCrush = true;
        wallDarkenerSpotlight.SetInteger("State", 1);
        wallDarkener.SetInteger("State", 1);
        ChangeTopBarItemsToSelectedState(1);
        // In tutorial phase 2 the top bar goes straight back to state 0 after being set to 1.
        if (tutorialPhaseInt == 2)
        {
            ChangeTopBarItemsToSelectedState(0);
        }
        // A cosmetic crush then calls the repair animation again with 0, after any call with 1
        // above.
        if (cosmeticCrush)
        {
            Collection.collectionInstance.FullRepairWholeAnimFunction(0);
        }

        timeItTookToMakeTheVideo = 0;

        //calculate trend stuff
        trend1forTheCrush = 0;
        trend2forTheCrush = 0;
        trend3forTheCrush = 0;
        trend4forTheCrush = 0;
        trend5forTheCrush = 0;
        trend6forTheCrush = 0;
        trend7forTheCrush = 0;
        trendMultiplier = 1f;

        // Zeroing all five slots for a sponsored crush keeps every tally at 0, so trendMultiplier
        // stays at 1.
        if (sponsored)
        {
            trend1int = 0;
            trend2int = 0;
            trend3int = 0;
            trend4int = 0;
            trend5int = 0;
        }

        //calculate for trend 1
        if (trend1int == 0)
        {

        }
        else if (trend1int == 1)
        {
            // Each trendNint slot holds a trend id from 1 to 7, with 0 meaning empty, and adds one
            // to the matching tally. Two slots holding 3 give trend3forTheCrush a value of 2. A
            // value outside 0 to 7 adds nothing.
            trend1forTheCrush += 1;
        }
        else if (trend1int == 2)
        {
            trend2forTheCrush += 1;
        }
        else if (trend1int == 3)
        {
            trend3forTheCrush += 1;
        }
        else if (trend1int == 4)
        {
            trend4forTheCrush += 1;
        }
        else if (trend1int == 5)
        {
            trend5forTheCrush += 1;
        }
        else if (trend1int == 6)
        {
            trend6forTheCrush += 1;
        }
        else if (trend1int == 7)
        {
            trend7forTheCrush += 1;
        }

        //calculate for trend 2
        if (trend2int == 0)
        {

        }
        else if (trend2int == 1)
        {
            trend1forTheCrush += 1;
        }
        else if (trend2int == 2)
        {
            trend2forTheCrush += 1;
        }
        else if (trend2int == 3)
        {
            trend3forTheCrush += 1;
        }
        else if (trend2int == 4)
        {
            trend4forTheCrush += 1;
        }
        else if (trend2int == 5)
        {
            trend5forTheCrush += 1;
        }
        else if (trend2int == 6)
        {
            trend6forTheCrush += 1;
        }
        else if (trend2int == 7)
        {
            trend7forTheCrush += 1;
        }

        //calculate for trend 3
        if (trend3int == 0)
        {

        }
        else if (trend3int == 1)
        {
            trend1forTheCrush += 1;
        }
        else if (trend3int == 2)
        {
            trend2forTheCrush += 1;
        }
        else if (trend3int == 3)
        {
            trend3forTheCrush += 1;
        }
        else if (trend3int == 4)
        {
            trend4forTheCrush += 1;
        }
        else if (trend3int == 5)
        {
            trend5forTheCrush += 1;
        }
        else if (trend3int == 6)
        {
            trend6forTheCrush += 1;
        }
        else if (trend3int == 7)
        {
            trend7forTheCrush += 1;
        }

        //calculate for trend 4
        if (trend4int == 0)
        {

        }
        else if (trend4int == 1)
        {
            trend1forTheCrush += 1;
        }
        else if (trend4int == 2)
        {
            trend2forTheCrush += 1;
        }
        else if (trend4int == 3)
        {
            trend3forTheCrush += 1;
        }
        else if (trend4int == 4)
        {
            trend4forTheCrush += 1;
        }
        else if (trend4int == 5)
        {
            trend5forTheCrush += 1;
        }
        else if (trend4int == 6)
        {
            trend6forTheCrush += 1;
        }
        else if (trend4int == 7)
        {
            trend7forTheCrush += 1;
        }

        //calculate for trend 5
        if (trend5int == 0)
        {

        }
        else if (trend5int == 1)
        {
            trend1forTheCrush += 1;
        }
        else if (trend5int == 2)
        {
            trend2forTheCrush += 1;
        }
        else if (trend5int == 3)
        {
            trend3forTheCrush += 1;
        }
        else if (trend5int == 4)
        {
            trend4forTheCrush += 1;
        }
        else if (trend5int == 5)
        {
            trend5forTheCrush += 1;
        }
        else if (trend5int == 6)
        {
            trend6forTheCrush += 1;
        }
        else if (trend5int == 7)
        {
            trend7forTheCrush += 1;
        }

        //calculate trend multiplier
        if (currentItemTrending == 1)
        {
            // The multiplier is 1 plus the tally for the item's trend times
            // multiplierBonusPerTrendPoint. With currentItemTrending at 3, trend3forTheCrush at 2
            // and a bonus of 0.25, the result is 1.5. A trend of -1 or 0 leaves it at 1.
            trendMultiplier += trend1forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 2)
        {
            trendMultiplier += trend2forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 3)
        {
            trendMultiplier += trend3forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 4)
        {
            trendMultiplier += trend4forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 5)
        {
            trendMultiplier += trend5forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 6)
        {
            trendMultiplier += trend6forTheCrush * multiplierBonusPerTrendPoint;
        }
        if (currentItemTrending == 7)
        {
            trendMultiplier += trend7forTheCrush * multiplierBonusPerTrendPoint;
        }

        ingameItems.SetTrigger("Show");
        ingameItemsObject.SetActive(true);
        hugeCheckmark.SetActive(false);
        hugeFailmark.SetActive(false);
        SetPressingSpeedToDefault();
        crushing = false;
        chooseItemsUIcurtainAnim.SetInteger("State", 1);
        allButtons.SetActive(false);
        rerollButton.SetActive(false);
        playButton.SetActive(true);
        // The base speed is crusherHead1power plus 0.5 per gear level, so a power of 2 at gear
        // level 3 gives 3.5 before toughness.
        pressingSpeedNew = crusherHead1power + (0.5f * Collection.currentGearLevel);
        currentObjectHolder.SetActive(true);
        DetermineMeterAndMeterPoints();
        // The holder's first child is taken as the item that gets crushed.
        currentObject = currentObjectHolder.transform.GetChild(0).gameObject;
        // ItemSave has one character per object, indexed by the holder's position in allObjects.
        // '0' or '1' means the item has not been destroyed before; any other character means it
        // has. With no save, or in a cosmetic crush, the result is false.
        if (PlayerPrefs.HasKey("ItemSave") && !cosmeticCrush)
        {
            string itemsToCount = PlayerPrefs.GetString("ItemSave");
            if (itemsToCount[allObjects.IndexOf(currentObjectHolder)] == '0' || itemsToCount[allObjects.IndexOf(currentObjectHolder)] == '1')
            {
                hasDestroyedCurrentItemBefore = false;
            }
            else
            {
                hasDestroyedCurrentItemBefore = true;
            }
        }
        else
        {
            hasDestroyedCurrentItemBefore = false;
        }

        currentObject.SetActive(true);
        currentObject.transform.localScale = new Vector3(1, 1, 1);
        currentObject.GetComponent<ItemScript>().DetermineEventPointsAndResetEvents();
        // The stat fields are zeroed first and then reloaded from the item's ItemScript.
        currentItemControversy = 0;
        currentItemToughness = 0;
        currentItemExplosive = 0;
        currentItemCrushAmount = 0;
        currentItemLifespan = 0;
        currentItemSpeedBooster = 0;
        crushSpeedX = 0;
        crushSpeedY = 0;
        recoverySpeedX = 0;
        recoverySpeedY = 0;
        currentItemInterest = currentObject.GetComponent<ItemScript>().interest;
        currentItemControversy = currentObject.GetComponent<ItemScript>().controversy;
        currentItemToughness = currentObject.GetComponent<ItemScript>().toughness;
        currentItemExplosive = currentObject.GetComponent<ItemScript>().explosive;
        currentItemSpeedBooster = currentObject.GetComponent<ItemScript>().speedBooster;
        // A booster of 0 is replaced by 0.6, because CalculatePressingSpeed multiplies by it and a
        // 0 would give the press no speed.
        if (currentItemSpeedBooster == 0)
        {
            currentItemSpeedBooster = 0.6f;
        }
        // The lifespan is 1 minus breakingPoint, so a breakingPoint of 0.3 gives 0.7. When
        // breakingPoint is 0 the result is exactly 1, and minY is used instead.
        currentItemLifespan = (1 - currentObject.GetComponent<ItemScript>().breakingPoint);
        if (currentItemLifespan == 1)
        {
            currentItemLifespan = 1 - currentObject.GetComponent<ItemScript>().minY;
        }
        // The float Random.Range includes both ends. With a lifespan of 0.7, offerSpecialMeterAtY
        // lands between 0.3 and 1.
        offerSpecialMeterAtY = 1 - UnityEngine.Random.Range(0, currentItemLifespan);
        // Random.Range(1, 5) returns 1 to 4, so midgameBonusOfferedThisGame is set to true with a
        // one-in-four chance.
        int whichMidgameBonus = UnityEngine.Random.Range(1, 5);
        if (whichMidgameBonus == 1)
        {
            midgameBonusOfferedThisGame = true;
        }
        //tougher items slow the press down
        if (currentItemToughness > 0)
        {
            // Each point of toughness multiplies the speed by 0.65. Toughness 2 on a speed of 3.5
            // gives 3.5 × 0.4225 ≈ 1.48.
            for (int i = 0; i < currentItemToughness; i++)
            {
                pressingSpeedNew *= 0.65f;
            }
        }
        float newNumber = 0;
        crushRecoveryDivider = currentObject.GetComponent<ItemScript>().crushRecoveryDivider;
        // The vertical crush speed is 1.1 times the pressing speed. Both horizontal speeds are the
        // vertical ones divided by the item's crushRecoveryDivider.
        newNumber = pressingSpeedNew * 1.1f;
        crushSpeedY = newNumber;
        crushSpeedX = crushSpeedY / crushRecoveryDivider;
        recoverySpeedY = currentObject.GetComponent<ItemScript>().recoverySpeedY;
        recoverySpeedX = recoverySpeedY / crushRecoveryDivider;
        // gameOn is set only after every speed and stat above is ready.
        gameOn = true;
    }

    /// <summary>
    /// Recomputes the crush speeds from a given press speed and the item's booster. A speed of 2
    /// with a booster of 0.6 gives a Y of 1.2, and a divider of 4 gives an X of 0.3. Unlike
    /// StartCrush, this step applies neither the 1.1 factor nor toughness.
    /// </summary>
    void CalculatePressingSpeed(float pressSpeed)
    {
        crushSpeedY = pressSpeed * currentItemSpeedBooster;
        crushSpeedX = crushSpeedY / crushRecoveryDivider;
    }

    /// <summary>
    /// Hides every object in allObjects, including the one that was just crushed.
    /// </summary>
    public void DeactivateAllItems()
    {
        foreach (GameObject item in allObjects)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Id 1 sets fixed text, 2 a random editing line and 3 a random uploading line. Any other id
    /// leaves the text unchanged.
    /// </summary>
    public void ChangeJoyText(int id)
    {
        if (id == 1)
        {
            uploadTextJoyText.text = "CLEANING THE PRESS";
        }
        if (id == 2)
        {
            uploadTextJoyText.text = editingJoyTexts[UnityEngine.Random.Range(0, editingJoyTexts.Count)];
        }
        if (id == 3)
        {
            uploadTextJoyText.text = uploadingJoyTexts[UnityEngine.Random.Range(0, uploadingJoyTexts.Count)];
        }
    }

    /// <summary>
    /// Hides the guide hand, both curtains and the time meter, then waits 1 second before
    /// EditingPhase. The wait is 1.5 seconds if either reaction animator is in state 1.
    /// </summary>
    IEnumerator StartEditingPhaseWithSlightDelay()
    {
        editingUploadingGuideHand.SetActive(false);
        uploadingCurtain.gameObject.SetActive(false);
        editingCurtain.gameObject.SetActive(false);
        editUploadTimeMeterFill.gameObject.SetActive(false);
        float waitTimeri = 1;
        if (reactLeftAnimator.GetInteger("State") == 1)
        {
            waitTimeri = 1.5f;
        }
        if (reactRightAnimator.GetInteger("State") == 1)
        {
            waitTimeri = 1.5f;
        }
        yield return new WaitForSeconds(waitTimeri);
        EditingPhase();
    }

    /// <summary>
    /// The guide hand appears only after three seconds in the phase.
    /// </summary>
    IEnumerator EnableEditUploadHand()
    {
        yield return new WaitForSeconds(3);
        editingUploadingGuideHand.SetActive(true);
    }

    void EditingPhase()
    {
        editingUploadingGuideHand.SetActive(false);
        // Started by name, so it can be stopped with the same string. The hand is hidden first so
        // each phase restarts its three-second wait.
        StartCoroutine("EnableEditUploadHand");
        if (completedTutorial)
        {
            // After the tutorial, a repair boost runs when this PlayerPrefs flag is 1.
            if (PlayerPrefs.HasKey("hasPurchasedBrirario") && PlayerPrefs.GetInt("hasPurchasedBrirario") == 1)
            {
                Collection.collectionInstance.RepairWithBrirarioBoost();
            }
        }
        if (store.activeInHierarchy)
        {
            store.SetActive(false);
            storeDeactivateOverlay.SetActive(false);
        }

        // Views are calculated as editing starts, before the curtain covers the scene.
        CalculateViewsAndStuff();

        reactLeftAnimator.SetInteger("State", 0);
        reactRightAnimator.SetInteger("State", 0);
        PressSoundsScript.pressSoundsInstance.TurnPressOff();
        endCurtainsPhase = true;
        editPhase = true;
        uploadPhase = false;
        ingameItems.SetTrigger("Hide");
        SoundManager.soundInstance.CurtainShowSoundFunction();
        editingCurtain.gameObject.SetActive(true);
        editUploadTimeMeterFill.gameObject.SetActive(true);
        // The time meter fill starts empty at an x scale of 0.
        editUploadTimeMeterFill.rectTransform.localScale = new Vector3(0f, 1, 1);
        ChangeJoyText(2);
    }

    /// <summary>
    /// Moves from editing to uploading. It switches the currency display, hides the in-game items
    /// and every object, puts the press back at height 8 as StartCrush does, and raises the editing
    /// curtain.
    /// </summary>
    void UploadingPhase()
    {
        gameInstance.SwitchCurrencyFunction(0, false);
        ChangeTopBarItemsToSelectedState(0);
        ingameItemsObject.SetActive(false);
        DeactivateAllItems();
        pressObject.transform.position = new Vector3(0, 8, 0);
        SoundManager.soundInstance.CurtainShowSoundFunction();
        uploadingCurtain.gameObject.SetActive(true);
        editPhase = false;
        uploadPhase = true;
        ChangeJoyText(3);
        editingCurtain.SetTrigger("Up");
    }

    /// <summary>
    /// Ends the upload screen by clearing its text, raising the uploading curtain and clearing
    /// endCurtainsPhase. FinishedMakingTheVideo runs 0.3 seconds later.
    /// </summary>
    void FinishedUploading()
    {
        SoundManager.soundInstance.CurtainHideSoundFunction();
        editUploadTimeMeterFill.gameObject.SetActive(false);
        uploadTextJoyText.text = "";
        uploadingCurtain.SetTrigger("Up");
        endCurtainsPhase = false;
        StartCoroutine(SmallDelay());
    }

    IEnumerator SmallDelay()
    {
        yield return new WaitForSeconds(0.3f);
        FinishedMakingTheVideo();
    }

    /// <summary>
    /// Shows the default ad only when Advertisement reports it is ready; otherwise nothing happens.
    /// </summary>
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
