/*
 * Restores and stores the game's saved state in PlayerPrefs, and handles rerolling the item choice
 * and pressing play. ReadSave reads the audio setting, the owned-camera flags, the currencies and
 * the counters, writing a default for any missing key, and then refreshes the UI. WriteSave and
 * AddAndSaveSubs write back only a few values, while reroll spending goes through SaveMoney. Each
 * reroll path deletes the saved item slots, closes the panel and starts the reOpenChooseItems
 * coroutine. When the player has too few diamonds, it offers an ad instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
    private void ReadSave()
    {
        // A missing AudioOn key counts as audio on, and that choice is stored so later runs take
        // the first branch.
        if(PlayerPrefs.HasKey("AudioOn"))
        {
            if(PlayerPrefs.GetInt("AudioOn") == 1)
            {
                audioSwitchAnimator.SetInteger("State", 1);
                AudioListener.volume = 1;
            } else {
                audioSwitchAnimator.SetInteger("State", 0);
                AudioListener.volume = 0;
            }
        } else {
            PlayerPrefs.SetInt("AudioOn", 1);
            audioSwitchAnimator.SetInteger("State", 1);
            AudioListener.volume = 1;
        }

        // These run before the camera logic. completedTutorial must already hold its loaded value
        // when the missing-CurrentCam branch reads it.
        Collection.collectionInstance.ReadLevels();
        ReadIapSaves();

        if(PlayerPrefs.HasKey("CurrentCam"))
        {
            currentCamInt = PlayerPrefs.GetInt("CurrentCam");
            // A stored camera of 0 is promoted to camera 1, which is granted and saved. After a
            // save exists, 0 survives in memory only for a fresh save before the tutorial is done.
            // CurrentCam itself is not written in this method.
            if(currentCamInt == 0)
            {
                currentCamInt = 1;
                hasCam1 = true;
                PlayerPrefs.SetInt("Cam1", 1);
            }
        } else {
            // With no saved camera, a player still in the tutorial starts on camera 0 and owns no
            // Cam1.
            if(!completedTutorial)
            {
                currentCamInt = 0;
            } else {
                currentCamInt = 1;
                hasCam1 = true;
                PlayerPrefs.SetInt("Cam1", 1);
            }
        }

        // Cam1 is read back from PlayerPrefs. Where the branches above just stored 1, hasCam1
        // stays true. Otherwise only a stored 1 grants it.
        if(PlayerPrefs.HasKey("Cam1"))
        {
            if(PlayerPrefs.GetInt("Cam1") == 1)
            {
                hasCam1 = true;
            } else {
                hasCam1 = false;
            }
        } else {
            hasCam1 = false;
        }
        // Each CamN flag is true only when its key holds exactly 1. Any other stored value or a
        // missing key gives false.
        if(PlayerPrefs.HasKey("Cam2"))
        {
            if(PlayerPrefs.GetInt("Cam2") == 1)
            {
                hasCam2 = true;
            } else {
                hasCam2 = false;
            }
        } else {
            hasCam2 = false;
        }
        if(PlayerPrefs.HasKey("Cam3"))
        {
            if(PlayerPrefs.GetInt("Cam3") == 1)
            {
                hasCam3 = true;
            } else {
                hasCam3 = false;
            }
        } else {
            hasCam3 = false;
        }
        if(PlayerPrefs.HasKey("Cam4"))
        {
            if(PlayerPrefs.GetInt("Cam4") == 1)
            {
                hasCam4 = true;
            } else {
                hasCam4 = false;
            }
        } else {
            hasCam4 = false;
        }
        if(PlayerPrefs.HasKey("Cam5"))
        {
            if(PlayerPrefs.GetInt("Cam5") == 1)
            {
                hasCam5 = true;
            } else {
                hasCam5 = false;
            }
        } else {
            hasCam5 = false;
        }
        if(PlayerPrefs.HasKey("Cam6"))
        {
            if(PlayerPrefs.GetInt("Cam6") == 1)
            {
                hasCam6 = true;
            } else {
                hasCam6 = false;
            }
        } else {
            hasCam6 = false;
        }
        if(PlayerPrefs.HasKey("Cam7"))
        {
            if(PlayerPrefs.GetInt("Cam7") == 1)
            {
                hasCam7 = true;
            } else {
                hasCam7 = false;
            }
        } else {
            hasCam7 = false;
        }
        if(PlayerPrefs.HasKey("Cam8"))
        {
            if(PlayerPrefs.GetInt("Cam8") == 1)
            {
                hasCam8 = true;
            } else {
                hasCam8 = false;
            }
        } else {
            hasCam8 = false;
        }
        if(PlayerPrefs.HasKey("Cam9"))
        {
            if(PlayerPrefs.GetInt("Cam9") == 1)
            {
                hasCam9 = true;
            } else {
                hasCam9 = false;
            }
        } else {
            hasCam9 = false;
        }
        if(PlayerPrefs.HasKey("Cam10"))
        {
            if(PlayerPrefs.GetInt("Cam10") == 1)
            {
                hasCam10 = true;
            } else {
                hasCam10 = false;
            }
        } else {
            hasCam10 = false;
        }

        // Several keys differ from the fields they fill: ElectricityUsed fills money, Test fills
        // diamonds, Deaths fills treasureChests and TouchesList fills subscribers. Renaming a key
        // string loses existing saves for that value.
        if(PlayerPrefs.HasKey("ElectricityUsed"))
        {
            money = PlayerPrefs.GetInt("ElectricityUsed");
        } else {
            money = 0;
            PlayerPrefs.SetInt("ElectricityUsed", money);
        }

        if(PlayerPrefs.HasKey("Happiness"))
        {
            happiness = PlayerPrefs.GetFloat("Happiness");
        } else {
            // A new save starts at 100 happiness, 2 repairs and day 1, and every other counter
            // starts at 0.
            happiness = 100f;
            PlayerPrefs.SetFloat("Happiness", happiness);
        }

        if(PlayerPrefs.HasKey("Test"))
        {
            diamonds = PlayerPrefs.GetInt("Test");
        } else {
            diamonds = 0;
            PlayerPrefs.SetInt("Test", diamonds);
        }

        if(PlayerPrefs.HasKey("Repairs"))
        {
            repairs = PlayerPrefs.GetInt("Repairs");
        } else {
            repairs = 2;
            PlayerPrefs.SetInt("Repairs", repairs);
        }

        if(PlayerPrefs.HasKey("Freezes"))
        {
            freezes = PlayerPrefs.GetInt("Freezes");
        } else {
            freezes = 0;
            PlayerPrefs.SetInt("Freezes", freezes);
        }

        if(PlayerPrefs.HasKey("Deaths"))
        {
            treasureChests = PlayerPrefs.GetInt("Deaths");
        } else {
            treasureChests = 0;
            PlayerPrefs.SetInt("Deaths", treasureChests);
        }

        if(PlayerPrefs.HasKey("TouchesList"))
        {
            subscribers = PlayerPrefs.GetInt("TouchesList");
        } else {
            subscribers = 0;
            PlayerPrefs.SetInt("TouchesList", subscribers);
        }

        if(PlayerPrefs.HasKey("TotalCrushes"))
        {
            totalCrushes = PlayerPrefs.GetInt("TotalCrushes");
        } else {
            totalCrushes = 0;
            PlayerPrefs.SetInt("TotalCrushes", totalCrushes);
        }

        if(PlayerPrefs.HasKey("Day"))
        {
            day = PlayerPrefs.GetInt("Day");
        } else {
            day = 1;
            PlayerPrefs.SetInt("Day", day);
        }

        // These refreshes come last so they see the values loaded above rather than stale fields.
        WriteCrushedItemsString(true, 0);
        WriteCrushedItemsAmountString(true);
        WriteDiscoveryString(true, 0, null);

        UpdateSubIconsWithHappiness();

        UpdateTexts();

        UpdateStore();
    }

    private void WriteSave()
    {
        // Only money, subscribers and day are written here, and diamonds and the other counters
        // are not.
        PlayerPrefs.SetInt("ElectricityUsed", money);
        PlayerPrefs.SetInt("TouchesList", subscribers);
        PlayerPrefs.SetInt("Day", day);
    }

    /// <summary>
    /// Persists at once, so the added count survives even if WriteSave never runs. A negative
    /// amount lowers the total.
    /// </summary>
    public void AddAndSaveSubs(int amountToAdd)
    {
        subscribers += amountToAdd;
        PlayerPrefs.SetInt("TouchesList", subscribers);
    }

    /// <summary>
    /// Without delay the animator state is set now. With delay it is set after a quarter second.
    /// </summary>
    public void SwitchCurrencyFunction(int state, bool withDelay)
    {
        if(!withDelay)
        {
            currencySwitchAnim.SetInteger("State", state);
        } else {
            StartCoroutine(CurrencySwitchDelay(state));
        }
    }

    IEnumerator CurrencySwitchDelay(int state)
    {
        yield return new WaitForSeconds(0.25f);

        // The state is skipped if it already matches, for example when a direct call set it during
        // the wait.
        if(currencySwitchAnim.GetInteger("State") != state)
        {
            currencySwitchAnim.SetInteger("State", state);
        }
    }

    public void ReRollItemsShowAll()
    {
        SoundManager.soundInstance.ClickSoundFunction();

        // The plain reroll always costs 1 diamond and reopens the choice with false. With 0
        // diamonds nothing is spent and an ad is offered.
        if (diamonds >= 1)
        {
            DataCollection.dataInstance.AddData(DataCollection.extrasRerollUsed, 1);
            diamonds -= 1;
            // The saved total and the on-screen counter are updated separately, so both calls are
            // needed to keep them in step.
            SaveMoney();
            Collection.collectionInstance.AddDiamondsVisually(-1);

            // Saved slots are cleared before the panel closes and reopens, so the reopened choice
            // does not restore the old items.
            DeleteSavedItemSlots();
            CloseGetMoreItemSlots();
            StartCoroutine(reOpenChooseItems(false));
        }
        else OfferAdForDiamonds();
    }

    /// <summary>
    /// Runs the same sequence as the super reroll but charges nothing and records no statistic.
    /// </summary>
    public void RerollItemsAfterIapPurchase()
    {
        DeleteSavedItemSlots();
        CloseGetMoreItemSlots();
        StartCoroutine(reOpenChooseItems(true));
    }

    public void ReRollItems()
    {
        SoundManager.soundInstance.ClickSoundFunction();

        // The super reroll charges currentSuperRerollPrice. For example, with 5 diamonds and a
        // price of 3, the player is left with 2 and the counter is shown dropping by 3. With 2
        // diamonds, nothing is spent and an ad is offered.
        if(diamonds >= currentSuperRerollPrice)
        {
            DataCollection.dataInstance.AddData(DataCollection.extrasSuperRerollUsed, 1);
            diamonds -= currentSuperRerollPrice;
            SaveMoney();
            Collection.collectionInstance.AddDiamondsVisually(-currentSuperRerollPrice);

            DeleteSavedItemSlots();
            CloseGetMoreItemSlots();
            StartCoroutine(reOpenChooseItems(true));
        } else OfferAdForDiamonds();
    }

    public void ClickPlayButton()
    {
        SoundManager.soundInstance.ClickSoundFunction();

        // The item choice is hidden before the broken-part check, so it closes in both outcomes.
        ShowChooseItem(false, false);

        if(!Collection.AnyPartIsBroken())
        {
            SoundManager.soundInstance.CurtainShowSoundFunction();
        } else {
            ShowPopUpMessage("YOUR " + Collection.BrokenPart() + " IS BROKEN");
            // The currency display switches to state 1 only when the store, collection view and
            // statistics panels are all inactive.
            if(!store.activeInHierarchy && !collectionView.activeInHierarchy && !statistics.activeInHierarchy)
                SwitchCurrencyFunction(1, false);
        }
    }
}
