/*
 * Drives the pause-and-resolve flow of a crush run and the random side pop-ups that appear during
 * it. PauseCrush starts PauseDoubleCheck, which either shows the pause panel through
 * ShowPauseOptionsWithDelay or ends the crush. The panel's ContinueCrush, PublishUnfinishedVideo
 * and Discard buttons each close it through ClosePauseCrapWithDelay. ShowScreenSideBonus rolls a
 * reward into one of randomStartBonus, randomReaction or randomMidgameBonus and slides in a
 * pop-up. ClickSidePopUp pays out whichever field is non-zero, and CloseSidePopUpWithDelay or
 * CloseSidePopUpsImmediately hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;


public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Hides the upload screen one second after the coroutine is started, leaving time for anything
    /// still shown on it.
    /// </summary>
    IEnumerator DisableUploadScreenWithDelay()
    {
        yield return new WaitForSeconds(1);
        UploadScreen.SetActive(false);
    }


    /// <summary>
    /// Closes the after-game hint panel and turns the daily report views back on with a click
    /// sound.
    /// </summary>
    public void CloseHint()
    {
        DailyReportViewsVisual(true);
        SoundManager.soundInstance.ClickSoundFunction();
        afterGameHintHolder.SetActive(false);
    }

    /// <summary>
    /// Entry point for pausing a run: resets the power and halo animators, marks the alternative
    /// pause flag and shuts the in-game store and its purchase confirmation so no purchase window
    /// stays open under the pause screen.
    /// </summary>
    public void PauseCrush()
    {
        powerSectionAnimator.SetInteger("State", 0);
        haloAnimator.SetInteger("State", 0);
        gamePausedAlternative = true;
        store.SetActive(false);
        ingameStoreIsOpen = false;
        storeConfirmPurchaseWindow.SetActive(false);
        // Clearing gameOn first makes a second PauseCrush call in the same frame skip the check,
        // so PauseDoubleCheck is started at most once per pause.
        if (gameOn == true)
        {
            gameOn = false;
            StartCoroutine(PauseDoubleCheck());
        }
    }

    /// <summary>
    /// Decides whether the pause becomes a pause panel or an immediate end of the crush, based on
    /// the current item's broke flag.
    /// </summary>
    IEnumerator PauseDoubleCheck()
    {
        //Yield on a new YieldInstruction that waits for end of frame.
        yield return new WaitForEndOfFrame();
        // When broke is false, gameplay is frozen, the failure visuals and sound are shown and the
        // pause options follow one second later; when broke is true, the crush is handed straight
        // to EndCrush.
        if (currentObject.GetComponent<ItemScript>().broke == false) // BROKEN
        {
            store.SetActive(false);
            storeConfirmPurchaseWindow.SetActive(false);
            ingameStoreIsOpen = false;
            gamePaused = true;
            reactLeftAnimator.SetInteger("State", 0);
            reactRightAnimator.SetInteger("State", 0);
            gameInstance.SwitchCurrencyFunction(1, false);
            // Maps the item's vertical scale from the range [1 - lifespan, 1] onto [0, 1]; for
            // example with lifespan 0.6 and scale.y 0.7 the result is (0.7 - 0.4) / 0.6 = 0.5, a
            // scale of 1 gives 1 and a scale of 0.4 gives 0.
            percentageOfItemCrushed = (currentObject.transform.localScale.y - (1 - currentItemLifespan)) / currentItemLifespan;
            gameOn = false;
            // The part name comes from Collection.BrokenPart, so the message follows whatever part
            // that method reports.
            pauseReasonText.text = "YOUR " + Collection.BrokenPart() + " BROKE!";
            down = false;
            hugeFailmark.SetActive(true);
            SoundManager.soundInstance.FailedCrushSound();
            // The panel is delayed so the failmark and fail sound play before the options appear.
            StartCoroutine(ShowPauseOptionsWithDelay());
        }
        else // NOT BROKEN
        {
            // Ends the crush with the flags (true, true, false), without showing the pause panel.
            EndCrush(true, true, false);
        }
    }

    /// <summary>
    /// Shows the pause panel after one second and picks which buttons it offers, depending on
    /// sponsorship and on how many unfinished crushes have been published.
    /// </summary>
    IEnumerator ShowPauseOptionsWithDelay()
    {
        yield return new WaitForSeconds(1);
        SoundManager.soundInstance.CurtainShowSoundFunction();
        pauseCrushHolder.SetActive(true);

        // For a normal crush the publish button is offered first; the check below may swap it for
        // the disabled variant.
        if (sponsoredCrush == false)
        {
            pauseCrushMessageText.text = "PUBLISH UNFINISHED VIDEO?";
            pauseCrushPublishButton.SetActive(true);
            pauseCrushUnableToPublishButton.SetActive(false);

            // With two or more unfinished crushes already counted, the working publish button is
            // replaced by the one that only shows "NOT AVAILABLE".
            if (DataCollection.amountOfUnfinishedCrushes >= 2)
            {
                pauseCrushMessageText.text = "CONTINUE OR DISCARD CRUSH";
                pauseCrushPublishButton.SetActive(false);
                pauseCrushUnableToPublishButton.SetActive(true);
            }
        }
        else
        {
            // Sponsored crushes hide both publish buttons, so only continue and discard remain.
            pauseCrushMessageText.text = "CONTINUE OR DISCARD CRUSH";
            pauseCrushPublishButton.SetActive(false);
            pauseCrushUnableToPublishButton.SetActive(false);
        }

        ChangeTopBarItemsToSelectedState(0);
    }

    /// <summary>
    /// Handler for the disabled publish button; it only gives feedback and changes no game state.
    /// </summary>
    public void ClickUnableToPublishButton()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        ShowPopUpMessage("NOT AVAILABLE");
    }





    /// <summary>
    /// Resumes the paused run: removes the failmark, repairs the collection to full, hides the
    /// panel and restores gameOn while clearing both pause flags.
    /// </summary>
    public void ContinueCrush()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        hugeFailmark.SetActive(false);
        // Repairing first means the resumed run does not start again from the broken state that
        // caused the pause.
        Collection.collectionInstance.RepairAllToFull(true);
        pauseHolderAnimator.SetTrigger("Hide");
        pauseCurtainAnimator.SetTrigger("Up");
        // Passing true keeps the wall darkener on, because play continues in the darkened scene.
        StartCoroutine(ClosePauseCrapWithDelay(true));
        gameOn = true;
        gamePaused = false;
        gamePausedAlternative = false;
    }

    /// <summary>
    /// Publishes the paused crush as an unfinished video, ending the run while counting it in the
    /// shared unfinished-crush total.
    /// </summary>
    public void PublishUnfinishedVideo()
    {

            // Allows publishing only while fewer than three unfinished crushes are counted;
            // ShowPauseOptionsWithDelay already hides the working button once the count reaches
            // two.
            if (DataCollection.amountOfUnfinishedCrushes < 3)
            {
                // The counter is raised before EndCrush runs, so anything EndCrush reads from
                // DataCollection already sees the new total.
                DataCollection.amountOfUnfinishedCrushes++;
                SoundManager.soundInstance.ClickSoundFunction();
                pauseHolderAnimator.SetTrigger("Hide");
                pauseCurtainAnimator.SetTrigger("Up");
                // EndCrush with (false, false, false) ends the run; the pause flags are cleared
                // afterwards and the darkener is reset by ClosePauseCrapWithDelay(false).
                EndCrush(false, false, false);
                gamePaused = false;
                gamePausedAlternative = false;
                StartCoroutine(ClosePauseCrapWithDelay(false));
            }
            else
            {
                ShowPopUpMessage("NOT AVAILABLE");
            }

    }

    /// <summary>
    /// Common reset run whenever the game returns to the menu from a run: clears the slow-motion
    /// bonus flag, refreshes merchandise notifications and achievements and sets currentWindow to
    /// "menu".
    /// </summary>
    public void ShitToDoAfterEnteringMenuFromAnyGame()
    {
        usedSlowMotionBonusThisGame = false;
        MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff();
        ableToManouverGlobal = true;
        currentWindow = "menu";
        GooglePlayCrap.googlePlayInstance.UpdateSubAchis();
        powerChargeOnAnimator.SetInteger("State", 0);
    }

    /// <summary>
    /// Abandons the paused crush: records it as failed, clears the scene and returns to the menu.
    /// </summary>
    public void Discard()
    {
        Mail.mailInstance.HideShowIncomingMail(0);
        SoundManager.soundInstance.CurtainHideSoundFunction();
        // The boosted repair is applied only when the stored purchase flag exists and equals 1; a
        // missing key skips it.
        if (PlayerPrefs.HasKey("hasPurchasedBrirario") && PlayerPrefs.GetInt("hasPurchasedBrirario") == 1)
        {
            Collection.collectionInstance.RepairWithBrirarioBoost();
        }
        usedSlowMotionBonusThisGame = false;
        // A discarded crush is counted both as a failed crush and as one of the total crushes.
        DataCollection.dataInstance.AddData(DataCollection.itemsFailedCrushes, 1);
        DataCollection.dataInstance.AddData(DataCollection.itemsTotalCrushes, 1);
        WriteCrushedItemsString(false, 1);

        gamePaused = false;
        gamePausedAlternative = false;
        PlayButtonColors();
        SoundManager.soundInstance.ClickSoundFunction();
        ChangeTopBarItemsToSelectedState(0);
        pauseHolderAnimator.SetTrigger("Hide");
        ingameItems.SetTrigger("Hide");
        allButtons.SetActive(true);
        DeactivateAllItems();
        // Moves the press back up to height 8 and stops crushing so the next item starts with the
        // press raised.
        pressObject.transform.position = new Vector3(0, 8f, 0);
        crushing = false;
        SetPressingSpeedToDefault();
        cameraHolderAnim.SetInteger("State", 0);
        Mail.mailInstance.DeleteCurrentMailItemIndexData();
        StartCoroutine(ClosePauseCrapWithDelay(false));

        // Runs last so the menu state is set after the pause panel has started closing.
        ShitToDoAfterEnteringMenuFromAnyGame();
    }

    /// <summary>
    /// Shared closing sequence for the pause panel: after 0.2 seconds the curtain is raised, then
    /// the holder is deactivated one second later so its hide animation can finish first.
    /// </summary>
    IEnumerator ClosePauseCrapWithDelay(bool stayDark)
    {
        yield return new WaitForSeconds(0.2f);
        // Only callers that leave the run pass false here; ContinueCrush passes true so the
        // darkened wall stays as it was.
        if (stayDark == false)
        {
            wallDarkenerSpotlight.SetInteger("State", 0);
            wallDarkener.SetInteger("State", 0);
        }
        pauseCurtainAnimator.SetTrigger("Up");
        showChooseItemCurtainObject.SetActive(false);
        // pauseCrushHolder stays active for this extra second; disabling it earlier would cut off
        // the "Hide" trigger set by the caller.
        yield return new WaitForSeconds(1);
        pauseCrushHolder.SetActive(false);
    }

    /// <summary>
    /// Starts every particle system in confettiParticles; used when a reaction pop-up is clicked.
    /// </summary>
    public void PlayConfettiParticles()
    {
        foreach (ParticleSystem part in confettiParticles)
        {
            part.Play();
        }
    }


    /// <summary>
    /// Handler for the freeze button: spends one freeze during active play, otherwise opens the
    /// store on its second tab.
    /// </summary>
    public void ClickUseFreeze()
    {
        SoundManager.soundInstance.ClickSoundFunction();

        if (completedTutorial == true)
        {
            // Freezes can only be used while the game is running and neither pause flag is set.
            if (gameOn == true && gamePaused == false && gamePausedAlternative == false)
            {
                // With no freezes left, the store is opened on its second tab instead.
                if (freezes >= 1)
                {
                    // A click while the frozen meter is already on does nothing beyond the click
                    // sound, so one freeze cannot stack on another.
                    if (frozenMeterIsOn == false)
                    {
                        // The count is saved right after it drops so the spent freeze is stored
                        // along with the money state.
                        freezes--;
                        DataCollection.dataInstance.AddData(DataCollection.extrasFreezesUsed, 1);
                        gameInstance.SaveMoney();
                        gameInstance.UpdateFreezesText();
                        SoundManager.soundInstance.FreezeSoundFunction();
                        StartFrozenMeter();
                        usedFreezeThisGame = true;
                    }
                }
                else
                {
                    gameInstance.StoreOnOff(false);
                    gameInstance.StoreTab2(false);

                }
            }
            else
            {
                // Outside active play the store still opens, but not while a pause screen is
                // showing.
                if (gamePaused == false && gamePausedAlternative == false)
                {
                    gameInstance.StoreOnOff(false);
                    gameInstance.StoreTab2(false);
                }
            }
        }
        else
        {
            // Before the tutorial is completed the button only shows a message.
            ShowPopUpMessage("NOT YET AVAILABLE");
        }
    }




    /// <summary>
    /// Pays out the reward of the side pop-up that was clicked, based on which of the three random
    /// fields ShowScreenSideBonus filled in, then hides both pop-ups.
    /// </summary>
    public void ClickSidePopUp()
    {

        // Start bonus codes: 1 plays a start reaction, 2 marks the slow-motion bonus as used, 3
        // adds one diamond and 4 adds 5 money; each sets a PlayerPrefs key so the tutorial hand is
        // not shown again for that kind.
        if (randomStartBonus != 0)
        {
            if (randomStartBonus == 1)
            {
                usedStartReactionThisGame = true;
                SoundManager.soundInstance.PlayRandomStartReaction();
                DataCollection.dataInstance.AddData(DataCollection.extrasStartReactions, 1);
                PlayerPrefs.SetInt("HasClickedIntroPopUp", 1);
            }
            // Code 2 only sets the slow-motion flag here; the effect itself is read from
            // usedSlowMotionBonusThisGame elsewhere.
            if (randomStartBonus == 2)
            {
                usedSlowMotionBonusThisGame = true;
                SoundManager.soundInstance.AddDiamondFunction();
                PlayerPrefs.SetInt("HasClickedSlowMotionPopUp", 1);
            }
            if (randomStartBonus == 3)
            {
                usedDiamondThisGame = true;
                diamonds += 1;
                SoundManager.soundInstance.MidGameDiamondFunction();
                SaveMoney();
                StartCoroutine(AddDiamondMidGameOrder(1));
                DataCollection.dataInstance.AddData(DataCollection.currencyDiamondsFromIngame, 1);
                DataCollection.dataInstance.AddData(DataCollection.extrasDiamondPopUpsCollected, 1);
                PlayerPrefs.SetInt("HasClickedDiamondPopUp", 1);
            }
            if (randomStartBonus == 4)
            {
                SoundManager.soundInstance.MidGameDiamondFunction();
                money += 5;
                DataCollection.dataInstance.AddData(DataCollection.currencyMoneyFromIngame, 5);
                SaveMoney();
                StartCoroutine(AddMoneyMidGameOrder(5));
                PlayerPrefs.SetInt("HasClickedMoneyPopUp", 1);
            }
        }

        // Reaction codes: 1 plays a shout reaction and 2 sets off a bomb; confetti plays for
        // either.
        if (randomReaction != 0)
        {
            PlayConfettiParticles();
            if (randomReaction == 1)
            {
                // The explosion reaction sound is used for items with a positive breaking point,
                // the plain one otherwise.
                if (currentObject.GetComponent<ItemScript>().breakingPoint > 0)
                {
                    SoundManager.soundInstance.PlayRandomReactionExplosion();
                }
                else
                {
                    SoundManager.soundInstance.PlayRandomReactionBoring();
                }
                clickedReactInteger = 1;
                usedReactionThisGame = true;
                DataCollection.dataInstance.AddData(DataCollection.extrasReactions, 1);
                PlayerPrefs.SetInt("HasClickedReactionPopUp", 1);
            }
            // The bomb rolls a damage value and passes it to Collection.DamageStuffFromExplosion,
            // shaking the camera at the same time.
            if (randomReaction == 2)
            {
                usedBombThisGame = true;
                SoundManager.soundInstance.PlayBombReaction();
                // Random.Range with integers excludes the upper bound, so num is 3 to 9.
                int num = Random.Range(3, 10);
                DataCollection.dataInstance.AddData(DataCollection.extrasBombs, 1);
                int camNum = num;
                // The camera shake is never weaker than 8: num 5 shakes at 8 while damaging by 5,
                // num 9 shakes and damages at 9.
                if(camNum < 8)
                {
                    camNum = 8;
                }
                ShakeCamera(camNum, false); 
                Collection.collectionInstance.DamageStuffFromExplosion(num);
            }
        }



        // Midgame codes: 1 freeze, 2 diamond, 3 repair, 4 five money, 5 treasure chest, 6 ten
        // diamonds, 7 fifty money; each saves right after changing its counter.
        if (randomMidgameBonus != 0)
        {
            if (randomMidgameBonus == 1)
            {
                SoundManager.soundInstance.AddDiamondFunction();
                freezes += 1;
               
                SaveMoney();
                UpdateFreezesText();
                collectExtraFreezeAnimator.SetTrigger("Collect");
                DataCollection.dataInstance.AddData(DataCollection.extrasFreezesMidGame, 1);
                PlayerPrefs.SetInt("HasClickedFreezePopUp", 1);
            }
            if (randomMidgameBonus == 2)
            {
                usedDiamondThisGame = true;
                diamonds += 1;
                SoundManager.soundInstance.MidGameDiamondFunction();
                SaveMoney();
                StartCoroutine(AddDiamondMidGameOrder(1));
                DataCollection.dataInstance.AddData(DataCollection.currencyDiamondsFromIngame, 1);
                DataCollection.dataInstance.AddData(DataCollection.extrasDiamondPopUpsCollected, 1);
                PlayerPrefs.SetInt("HasClickedDiamondPopUp", 1);
            }
            if (randomMidgameBonus == 3)
            {
                usedRepairThisGame = true;
                repairs += 1;
                
                SaveMoney();
                //  repairs visuals
                SoundManager.soundInstance.AddDiamondFunction();
                collectExtraRepairAnimator.SetTrigger("Collect");
                UpdateRepairsText();
                DataCollection.dataInstance.AddData(DataCollection.extrasRepairsMidGame, 1);
                PlayerPrefs.SetInt("HasClickedRepairPopUp", 1);
            }
            if (randomMidgameBonus == 4)
            {
                SoundManager.soundInstance.MidGameDiamondFunction();
                money += 5;
                DataCollection.dataInstance.AddData(DataCollection.currencyMoneyFromIngame, 5);
                SaveMoney();
                StartCoroutine(AddMoneyMidGameOrder(5));
                PlayerPrefs.SetInt("HasClickedMoneyPopUp", 1);
            }
            if (randomMidgameBonus == 5)
            {
                usedTreasureChestThisGame = true;
                treasureChests++;
                SaveMoney();
                SoundManager.soundInstance.CollectTreasureChestSoundFunction();
                UpdateTreasureChestText();
                PlayerPrefs.SetInt("HasClickedChestPopUp", 1);
            }
            // The diamond pack adds 10 diamonds but counts as one collected diamond pop-up.
            if (randomMidgameBonus == 6)
            {
                usedDiamondThisGame = true;
                diamonds += 10;
                SoundManager.soundInstance.MidGameDiamondFunction();
                SaveMoney();
                StartCoroutine(AddDiamondMidGameOrder(10));
                DataCollection.dataInstance.AddData(DataCollection.currencyDiamondsFromIngame, 10);
                DataCollection.dataInstance.AddData(DataCollection.extrasDiamondPopUpsCollected, 1);
                PlayerPrefs.SetInt("HasClickedDiamondPackPopUp", 1);
            }
            if (randomMidgameBonus == 7)
            {
                SoundManager.soundInstance.MidGameDiamondFunction();
                money += 50;
                DataCollection.dataInstance.AddData(DataCollection.currencyMoneyFromIngame, 50);
                SaveMoney();
                StartCoroutine(AddMoneyMidGameOrder(50));
                PlayerPrefs.SetInt("HasClickedMoneyPackPopUp", 1);
            }
        }

        // Both sides are reset because the pop-up could have been shown on either one.
        reactLeftAnimator.SetInteger("State", 0);
        reactRightAnimator.SetInteger("State", 0);
        SoundManager.soundInstance.SwitchSoundFunction();

    }

    /// <summary>
    /// Shows diamonds arriving on the top bar: switches the bar to state 0, animates the amount
    /// after 0.5 seconds and returns to state 1 after another 1.5 seconds only if the run is still
    /// going.
    /// </summary>
    IEnumerator AddDiamondMidGameOrder(int amount)
    {
        ChangeTopBarItemsToSelectedState(0);
        yield return new WaitForSeconds(0.5f);
        Collection.collectionInstance.AddDiamondsVisually(amount);
        yield return new WaitForSeconds(1.5f);
        // If the run ended during the wait, the bar is left in state 0 instead of being switched
        // back.
        if (gameOn == true)
        {
            ChangeTopBarItemsToSelectedState(1);
        }
    }
    /// <summary>
    /// Same sequence as AddDiamondMidGameOrder, but for money.
    /// </summary>
    IEnumerator AddMoneyMidGameOrder(int amount)
    {
        ChangeTopBarItemsToSelectedState(0);
        yield return new WaitForSeconds(0.5f);
        Collection.collectionInstance.AddMoneyVisually(amount);
        yield return new WaitForSeconds(1.5f);
        if (gameOn == true)
        {
            ChangeTopBarItemsToSelectedState(1);
        }
    }

    /// <summary>
    /// Rolls and shows one side pop-up of the given type ("StartReaction", "Reaction" or
    /// "MidgameBonus") on a random side and height, then schedules its automatic close.
    /// </summary>
    public void ShowScreenSideBonus(string type)
    {

        bool hasClickedItem = false;

            // A new pop-up is shown only when neither side is currently showing one.
            if (reactLeftAnimator.GetInteger("State") == 0 && reactRightAnimator.GetInteger("State") == 0)
            {
                hasClickedItem = true;
            }

            // During the tutorial, pop-ups are blocked until tutorial phase 5, and cosmetic
            // crushes never show them.
            if (completedTutorial == false)
            {
                if (tutorialPhaseInt < 5)
                {
                    hasClickedItem = false;
                }
            }
            if (cosmeticCrush == true)
            {
                hasClickedItem = false;
            }

            if (hasClickedItem == true)
            {
                reactLeftTutorialHand.SetActive(false);
                reactRightTutorialHand.SetActive(false);
                bool showTheHandThingy = false;
                // Scale and position are reset to defaults first because several rewards below
                // shrink or move the images, and those values would otherwise carry over to the
                // next pop-up.
                reactImageRight.rectTransform.localScale = new Vector3(1,1,1);
                reactImageLeft.rectTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                reactImageLeft.rectTransform.anchoredPosition = new Vector3(83.5f, 0.0f, 0);
                reactImageRight.rectTransform.anchoredPosition = new Vector3(-83.5f, 0.0f, 0);

                // Default display time in seconds; reward branches below override it.
                float closeTime = 1.5f;
                // All three codes are cleared so ClickSidePopUp only sees the code rolled for this
                // pop-up.
                randomReaction = 0;
                randomMidgameBonus = 0;
                randomStartBonus = 0; ;

                if (type == "StartReaction")
                {
                    // Random.Range(1, 101) returns 1 to 100.
                    int numberAlpha = Random.Range(1, 101);

                    // Inside the tutorial the roll is forced to 1, so the start reaction is always
                    // shown.
                    if (completedTutorial == false)
                    {
                        numberAlpha = 1;
                    }

                    // Even split: 1 to 50 gives the start reaction, 51 to 100 the slow-motion
                    // bonus.
                    if (numberAlpha >= 1 && numberAlpha <= 50) randomStartBonus = 1;
                    if (numberAlpha >= 51 && numberAlpha <= 100) randomStartBonus = 2;

                    // Slow motion is kept only when the current item's breaking point is non-zero
                    // and currentCamInt is below 8; otherwise it is rerolled into diamond or
                    // money.
                    if (randomStartBonus == 2)
                    {
                        if (currentObjectHolder.transform.GetChild(0).GetComponent<ItemScript>().breakingPoint != 0.0f)
                        {
                            if (currentCamInt < 8)
                            {
                                reactImageRight.sprite = midGameSlowMotionSprite;
                                reactImageLeft.sprite = midGameSlowMotionSprite;
                                closeTime = 2;
                                if (PlayerPrefs.HasKey("HasClickedSlowMotionPopUp") == false)
                                {
                                    showTheHandThingy = true;
                                }
                                else
                                {
                                    showTheHandThingy = false;
                                }
                            }
                            else
                            {
                                // Rolls 1 to 100 and takes the diamond for 1 to 49, so the diamond
                                // has a 49 in 100 chance and money 51 in 100.
                                int randomPercent = Random.Range(1, 101);
                                if (randomPercent < 50)
                                {
                                    randomStartBonus = 3;
                                }
                                else
                                {
                                    randomStartBonus = 4;
                                }
                            }
                        }
                        else
                        {
                            int randomPercent = Random.Range(1, 101);
                            if (randomPercent < 50)
                            {
                                randomStartBonus = 3;
                            }
                            else
                            {
                                randomStartBonus = 4;
                            }
                        }
                    }



                    // The start reaction image is shrunk to 0.7 and raised by 7 units, and it
                    // stays up for 4 seconds during the tutorial.
                    if (randomStartBonus == 1)
                    {
                        if (completedTutorial == false)
                        {
                            closeTime = 4;
                        }
                        reactImageRight.sprite = startReactionSprite;
                        reactImageLeft.sprite = startReactionSprite;
                        reactImageRight.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        reactImageLeft.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        reactImageLeft.rectTransform.anchoredPosition = new Vector3(83.5f, 7.0f, 0);
                        reactImageRight.rectTransform.anchoredPosition = new Vector3(-83.5f, 7.0f, 0);
                        if (PlayerPrefs.HasKey("HasClickedIntroPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (randomStartBonus == 3)
                    {
                        reactImageRight.sprite = midGameDiamondSprite;
                        reactImageLeft.sprite = midGameDiamondSprite;
                        closeTime = 2;
                        if (PlayerPrefs.HasKey("HasClickedDiamondPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (randomStartBonus == 4)
                    {
                        reactImageRight.sprite = midGameMoneySprite;
                        reactImageLeft.sprite = midGameMoneySprite;
                        reactImageRight.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        reactImageLeft.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        closeTime = 2.5f;
                        if (PlayerPrefs.HasKey("HasClickedMoneyPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                }

                // Integer Random.Range(1, 3) yields 1 or 2, choosing between the shout reaction
                // and the bomb.
                if (type == "Reaction")
                {
                    randomReaction = Random.Range(1, 3);

                    if (randomReaction == 1)
                    {
                        reactImageRight.sprite = shoutReactionSprite;
                        reactImageLeft.sprite = shoutReactionSprite;
                        if (PlayerPrefs.HasKey("HasClickedReactionPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (randomReaction == 2)
                    {
                        // The bomb never shows the tutorial hand, whatever is stored in
                        // PlayerPrefs.
                        reactImageRight.sprite = bombReactionSprite;
                        reactImageLeft.sprite = bombReactionSprite;
                        showTheHandThingy = false;
                    }
                    if (randomReaction == 3)
                    {
                        reactImageRight.sprite = laughReactionSprite;
                        reactImageLeft.sprite = laughReactionSprite;
                    }
                }

                // One roll of 1 to 100 sets the midgame reward: 1-6 freeze, 7-20 repair, 21-40
                // diamond, 41-95 money, 96 chest, 97 diamond pack, 98-100 money pack.
                if (type == "MidgameBonus")
                {
                    int numberAlpha = Random.Range(1, 101);

                    // The default of 2 is overwritten by one of the ranges below, which together
                    // cover every value from 1 to 100.
                    randomMidgameBonus = 2;

                    if (numberAlpha >= 1 && numberAlpha <= 6)
                    {
                        reactImageRight.sprite = specialMeterSymbolSprite;
                        reactImageLeft.sprite = specialMeterSymbolSprite;
                        closeTime = 2;
                        randomMidgameBonus = 1;
                        if (PlayerPrefs.HasKey("HasClickedFreezePopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (numberAlpha >= 7 && numberAlpha <= 20)
                    {
                        reactImageRight.sprite = repairSymbol;
                        reactImageLeft.sprite = repairSymbol;
                        closeTime = 2;
                        randomMidgameBonus = 3;
                        if (PlayerPrefs.HasKey("HasClickedRepairPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (numberAlpha >= 21 && numberAlpha <= 40)
                    {
                        reactImageRight.sprite = midGameDiamondSprite;
                        reactImageLeft.sprite = midGameDiamondSprite;
                        closeTime = 2;
                        randomMidgameBonus = 2;
                        if (PlayerPrefs.HasKey("HasClickedDiamondPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }

                    if (numberAlpha >= 41 && numberAlpha <= 95)
                    {
                        reactImageRight.sprite = midGameMoneySprite;
                        reactImageLeft.sprite = midGameMoneySprite;

                        reactImageRight.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        reactImageLeft.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        closeTime = 2.5f;
                        randomMidgameBonus = 4;
                        if (PlayerPrefs.HasKey("HasClickedMoneyPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }

                    if (numberAlpha == 96)
                    {
                        reactImageRight.sprite = treasureChestSideBonusSprite;
                        reactImageLeft.sprite = treasureChestSideBonusSprite;
                        closeTime = 2.5f;
                        randomMidgameBonus = 5;
                        if (PlayerPrefs.HasKey("HasClickedChestPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (numberAlpha == 97)
                    {
                        reactImageRight.sprite = midGameDiamondPackSprite;
                        reactImageLeft.sprite = midGameDiamondPackSprite;
                        reactImageRight.rectTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        reactImageLeft.rectTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        closeTime = 2;
                        randomMidgameBonus = 6;
                        if (PlayerPrefs.HasKey("HasClickedDiamondPackPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    if (numberAlpha >= 98 && numberAlpha <= 100)
                    {
                        reactImageRight.sprite = midGameMoneyPackSprite;
                        reactImageLeft.sprite = midGameMoneyPackSprite;
                        reactImageRight.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        reactImageLeft.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        closeTime = 2.5f;
                        randomMidgameBonus = 7;
                        if (PlayerPrefs.HasKey("HasClickedMoneyPackPopUp") == false)
                        {
                            showTheHandThingy = true;
                        }
                        else
                        {
                            showTheHandThingy = false;
                        }
                    }
                    
                }
                // The image rectangles take the pixel size of each sprite's texture, so different
                // rewards show at their own sizes before any scale is applied.
                reactImageRight.rectTransform.sizeDelta = new Vector2(reactImageRight.sprite.texture.width, reactImageRight.sprite.texture.height);
                reactImageLeft.rectTransform.sizeDelta = new Vector2(reactImageLeft.sprite.texture.width, reactImageLeft.sprite.texture.height);

                // 1 shows the pop-up on the right side, 2 on the left.
                int num = Random.Range(1, 3);
                float referenceResHeight = mainCanvas.GetComponent<CanvasScaler>().referenceResolution.y;
                float referenceResWidth = mainCanvas.GetComponent<CanvasScaler>().referenceResolution.x;

                // The height is drawn anywhere within the canvas scaler's reference resolution.
                float randomYPos = Random.Range(0, referenceResHeight);
                float randomXPos = Random.Range(0, referenceResWidth);

                float CalculatedByYPosRotationValue = 1f;

                // The tilt grows linearly from 0 at mid-height to 45 degrees at the edges: with a
                // reference height of 1920, y = 1440 gives 45 * (480 / 960) = 22.5, and y = 0
                // gives -45.
                float referenceHalf = (referenceResHeight / 2);

                if (randomYPos > referenceHalf)
                {
                    float diffy = randomYPos - referenceHalf;
                    CalculatedByYPosRotationValue = 45 * (diffy / referenceHalf);
                }
                else
                {
                    float diffy = referenceHalf - randomYPos;
                    CalculatedByYPosRotationValue = -(45 * (diffy / referenceHalf));
                }



                // The tutorial hand is shown only for reward kinds whose PlayerPrefs key has not
                // yet been set by a click.
                if (num == 1)
                {

                    if(showTheHandThingy == true)
                    {
                        reactRightTutorialHand.SetActive(true);
                    }

                    reactHolderRight.transform.parent.gameObject.SetActive(true);
                    reactRightAnimator.SetInteger("State", 1);
                    SoundManager.soundInstance.SwitchSoundFunction();
                    reactHolderRight.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, randomYPos);
                    reactHolderRight.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, CalculatedByYPosRotationValue);

                }
                else if (num == 2)
                {

                    if(showTheHandThingy == true)
                    {
                        reactLeftTutorialHand.SetActive(true);
                    }

                    reactHolderLeft.transform.parent.gameObject.SetActive(true);
                    reactLeftAnimator.SetInteger("State", 1);
                    SoundManager.soundInstance.SwitchSoundFunction();
                    // The left side uses the opposite angle so both sides tilt as mirror images at
                    // the same height.
                    reactHolderLeft.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -CalculatedByYPosRotationValue);
                    reactHolderLeft.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, randomYPos);
                }
                // The string overloads are used because StopCoroutine by name only stops
                // coroutines started by name; this cancels the previous timer so an older one
                // cannot close the new pop-up early.
                StopCoroutine("CloseSidePopUpWithDelay");
                StartCoroutine("CloseSidePopUpWithDelay", closeTime);
            }
    }

    /// <summary>
    /// Hides the side pop-up after showTime seconds, but only while the run is still going and one
    /// side is still in state 1.
    /// </summary>
    IEnumerator CloseSidePopUpWithDelay(float showTime)
    {
        yield return new WaitForSeconds(showTime);
        // Skipping this when the run has ended leaves pop-up state to whatever code ended the run.
        if (gameOn == true)
        {
            if (reactLeftAnimator.GetInteger("State") == 1 || reactRightAnimator.GetInteger("State") == 1)
            {
                reactLeftAnimator.SetInteger("State", 0);
                reactRightAnimator.SetInteger("State", 0);
                SoundManager.soundInstance.SwitchSoundFunction();
            }
        }
    }

    /// <summary>
    /// Cancels any pending close timer and hides both sides at once, playing the switch sound even
    /// if no pop-up was showing.
    /// </summary>
    public void CloseSidePopUpsImmediately()
    {
        StopCoroutine("CloseSidePopUpWithDelay");
        reactLeftAnimator.SetInteger("State", 0);
        reactRightAnimator.SetInteger("State", 0);
        SoundManager.soundInstance.SwitchSoundFunction();
    }
}
