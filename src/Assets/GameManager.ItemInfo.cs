/*
 * Runs rewarded ads and the rewards they grant, workshop and top bar switching, and the two item
 * detail panels: collection item info and the daily report item tab. Ad requests and their result
 * callbacks share multipleAdRewardsPreventerAbleToWatchAdNow, which blocks a new ad until the
 * previous one reports back. The item panels read per-item characters from the PlayerPrefs strings
 * ItemSave, ItemAmountSave and DiscoverySave, each indexed by the item's position in allObjects.
 * OpenItemInCollection keeps the chosen collection list and index in fields, so an item must be
 * opened before NextItem or PreviousItem can step through it.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.Serialization;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Starts a rewarded video whose reward is a treasure chest. The two checks are independent.
    /// When the ad is ready and the shared flag is true, the flag is cleared and the ad is shown.
    /// When the ad is not ready, the cooldown popup and cantGetAdsButton appear. If the ad is ready
    /// but the flag is still false because an earlier ad has not reported back, the call does
    /// nothing.
    /// </summary>
    public void ShowRewardedAdForChest()
    {
        if (Advertisement.IsReady("rewardedVideo") && multipleAdRewardsPreventerAbleToWatchAdNow == true)
        {
            // Cleared before Show so a second tap during the ad cannot start another reward. Every
            // branch of HandleShowResultChest sets it back to true.
            multipleAdRewardsPreventerAbleToWatchAdNow = false;
            // The result callback decides the reward, so nothing is granted at this point.
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResultChest };
            Advertisement.Show("rewardedVideo", options);

            cantGetAdsButton.SetActive(false);
        }
        // This is a separate check rather than an else. It runs whenever the placement reports not
        // ready at this moment, whatever the flag holds.
        if (Advertisement.IsReady("rewardedVideo") == false)
        {
            ShowPopUpMessage("AD IS ON COOLDOWN");
            cantGetAdsButton.SetActive(true);
        }
    }
    /// <summary>
    /// Result callback for the chest ad. Only Finished grants anything: one chest is added and
    /// saved, the counter text is refreshed, the diamond window closes and the chest confirmation
    /// holder is shown. Every outcome, including Skipped and Failed, re-enables the flag so the
    /// player can try again.
    /// </summary>
    void HandleShowResultChest(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                treasureChests++;
                SaveMoney();
                UpdateTreasureChestText();
                SoundManager.soundInstance.CollectTreasureChestSoundFunction();
                CloseDiamondWindow();
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                youGotChestHolder.SetActive(true);
                // Only a finished ad is reported to DataCollection; Skipped and Failed are not
                // counted.
                DataCollection.dataInstance.WatchedAnAdFromSource();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                break;
        }
    }
    /// <summary>
    /// Same flow as ShowRewardedAdForChest, but the result goes to HandleShowResult, which grants
    /// diamonds. Here cantGetAdsButton is hidden before Show rather than after.
    /// </summary>
    public void ShowRewardedAdForDiamonds()
    {
        if (Advertisement.IsReady("rewardedVideo") && multipleAdRewardsPreventerAbleToWatchAdNow == true)
        {
            cantGetAdsButton.SetActive(false);
            multipleAdRewardsPreventerAbleToWatchAdNow = false;
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        if (Advertisement.IsReady("rewardedVideo") == false)
        {
            ShowPopUpMessage("AD IS ON COOLDOWN");
            cantGetAdsButton.SetActive(true);
        }
    }
    /// <summary>
    /// Result callback for the diamond ad. Finished calls Reward10diamonds and reports the ad.
    /// Every branch resets the shared flag, so a skipped or failed ad does not lock out further
    /// ads.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Reward10diamonds();
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                DataCollection.dataInstance.WatchedAnAdFromSource();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                multipleAdRewardsPreventerAbleToWatchAdNow = true;
                break;
        }
    }
    /// <summary>
    /// Adds 10 diamonds, records them under currencyDiamondsFromAds with DataCollection, saves,
    /// plays the visual diamond gain and closes the diamond window. The method is public, so
    /// callers other than HandleShowResult can grant the same reward.
    /// </summary>
    public void Reward10diamonds()
    {
        diamonds += 10;
        DataCollection.dataInstance.AddData(DataCollection.currencyDiamondsFromAds, 10, 0f);
        SaveMoney();
        Collection.collectionInstance.AddDiamondsVisually(10);
        CloseDiamondWindow();
    }
    /// <summary>
    /// Grants 5 diamonds with a save and the visual gain. Unlike Reward10diamonds, it records
    /// nothing with DataCollection and leaves the diamond window open.
    /// </summary>
    public void Reward5Diamonds()
    {
        diamonds += 5;
        SaveMoney();
        Collection.collectionInstance.AddDiamondsVisually(5);
    }
    /// <summary>
    /// Deletes every PlayerPrefs key, which removes ItemSave, ItemAmountSave, DiscoverySave and all
    /// other stored values, then loads the scene at build index 0. completedTutorial is also
    /// cleared in memory because DeleteAll only touches stored prefs.
    /// </summary>
    public void ResetProgress()
    {
        PlayerPrefs.DeleteAll();
        completedTutorial = false;
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Adds cam10price to money, saves, and refreshes the money display. The two false flags go
    /// straight to UpdateMoney.
    /// </summary>
    public void MoneyCheat() 
    {
        money += cam10price;
        SaveMoney();
        UpdateMoney(money, false, false);
    }
    /// <summary>
    /// Sets currentWindow to "workshop" and hides the menu, store, statistics and collection views.
    /// If the choose item window is open, it is closed: curtain, darkener and camera animators are
    /// reset and EnterWorkShop gets false. Otherwise EnterWorkShop gets true. Level labels, visuals
    /// and button animators are refreshed last, after workshopHolder is active.
    /// </summary>
    public void OpenWorkshop()
    {
        currentWindow = "workshop";
        // Clears tutorial hands once the tutorial is completed
        if (completedTutorial == true)
        {
            workshopTutorialHand1.SetActive(false);
            workshopTutorialHand2.SetActive(false);
        }
        // HideShowIncomingMail receives 1 when entering the workshop, and CloseWorkshop passes 0
        // when leaving.
        Collection.collectionInstance.FullRepairWholeAnimFunction(1);
        Mail.mailInstance.HideShowIncomingMail(1);

        // If the choose item window is open, closes it first
        if (chooseItemWindow.activeInHierarchy == true)
        {
            SoundManager.soundInstance.CurtainHideSoundFunction();
            // State 0 on the darkener and camera holder. CloseWorkshop also returns the camera to
            // 0, and WorkshopCamView sets other ids.
            wallDarkener.SetInteger("State", 0);
            cameraHolderAnim.SetInteger("State", 0);
            chooseItemWindow.SetActive(false);
            chooseItemsUIcurtainAnim.SetInteger("State", 1);
            playButton.SetActive(true);
            Collection.collectionInstance.EnterWorkShop(false);
        }
        else
        {
            Collection.collectionInstance.EnterWorkShop(true);
        }
        collectionView.SetActive(false);
        store.SetActive(false);
        statistics.SetActive(false);
        menuButtonsHolder.SetActive(false);
        statisticsExtraButtons.SetActive(false);
        workshopHolder.SetActive(true);
        Collection.collectionInstance.UpdateLevelsOnButtons();
        Collection.collectionInstance.UpdateVisuals(false, false, "", false, false);
        Mail.mailInstance.HideShowIncomingMail(1);
        UpdateAllButtonAnimators();
    }
    /// <summary>
    /// Leaving the workshop is blocked until completedTutorial is true; a popup is shown instead.
    /// CloseWorkshop itself performs no such check, so other callers bypass this gate.
    /// </summary>
    public void ClickCloseWorkshop()
    {
        if (completedTutorial == true)
        {
            CloseWorkshop();
        }
        else 
        {
            ShowPopUpMessage("FIX YOUR TABLE FIRST!");
        }
    }
    /// <summary>
    /// Returns to the menu. currentWindow becomes "menu", the reroll button and choose-item curtain
    /// object are hidden, the workshop is exited, mail is shown again with 0, and the camera
    /// animator goes back to State 0.
    /// </summary>
    public void CloseWorkshop()
    {
        currentWindow = "menu";
        PlayButtonColors();
        rerollButton.SetActive(false);
        SoundManager.soundInstance.ClickSoundFunction();
        Collection.collectionInstance.ExitWorkshop();
        Mail.mailInstance.HideShowIncomingMail(0);
        menuButtonsHolder.SetActive(true);
        statisticsExtraButtons.SetActive(false);
        workshopHolder.SetActive(false);
        cameraHolderAnim.SetInteger("State", 0);
        showChooseItemCurtainObject.SetActive(false);
    }
    /// <summary>
    /// Passes the id straight to the camera holder's State parameter. Valid values depend on the
    /// states defined in that animator.
    /// </summary>
    public void WorkshopCamView(int id)
    {
        cameraHolderAnim.SetInteger("State", id);
    }
    /// <summary>
    /// Sets the top bar to the given state and plays the switch sound only when the state actually
    /// changes, so reselecting the current state is silent. For example, current 1 and requested 1
    /// gives no sound; current 0 and requested 1 gives the sound.
    /// </summary>
    public void ChangeTopBarItemsToSelectedState(int state)
    {
        // If state changes switch sound
        if (state != topBarAnimator.GetInteger("State"))
        {
            SoundManager.soundInstance.SwitchSoundFunction();
        }

        topBarAnimator.SetInteger("State", state);
    }
    /// <summary>
    /// Toggles the top bar between 1 and 0. Any value other than 1 goes to 1, and only that
    /// direction refreshes the fills through UpdateFillsAllTheTime. Both sounds play on every call.
    /// </summary>
    public void ChangeTopBarItems()
    {
        SoundManager.soundInstance.SwitchSoundFunction();
        SoundManager.soundInstance.ClickSoundFunction();

        if (topBarAnimator.GetInteger("State") == 1)
        {
            topBarAnimator.SetInteger("State", 0);
        }
        else 
        {
            topBarAnimator.SetInteger("State", 1);
            Collection.collectionInstance.UpdateFillsAllTheTime();
        }
    }
    /// <summary>
    /// Stores g's position in allObjects. IndexOf yields -1 when g is not in the list.
    /// </summary>
    public void SetItemIndexInAllObjects(GameObject g) 
    {
        itemIndexInAllObjects = allObjects.IndexOf(g);
    }
    /// <summary>
    /// Handles a click on a collection grid button. The button's sprite is read from its child 0 →
    /// child 0 Image. allObjects is then scanned for the first item whose first child
    /// SpriteRenderer shows the same sprite, and that item opens in the info panel. Matching is by
    /// sprite reference, so two items sharing a sprite resolve to the earlier one, and no match
    /// opens nothing.
    /// </summary>
    public void ClickItemInCollection()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        GameObject theGameObject = null;
        Sprite theSprite = null;

        // The collection click guide is marked as done before the lookup, so it is set even when
        // no item matches.
        PlayerPrefs.SetInt("CollectionClickGuide", 1);

        // Relies on EventSystem.current.currentSelectedGameObject being the clicked button, with
        // its image at child 0 → child 0.
        Sprite imageSprite = EventSystem.current.currentSelectedGameObject.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite;

        foreach(GameObject item in allObjects)
        {
            if(item.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == imageSprite)
            {
                theGameObject = item;
                // forcedSlot2item gets the item's allObjects index only for items without the COLX
                // tag.
                if (!theGameObject.name.Contains("COLX"))
                {
                    forcedSlot2item = allObjects.IndexOf(theGameObject);
                }
                OpenItemInCollection(theGameObject, false, false);
                break;
            }
        }
    }
    /// <summary>
    /// Passes null with right set, so OpenItemInCollection keeps the current list and steps one
    /// forward. An item must have been opened earlier so that selectedCollectionObjects is set.
    /// </summary>
    public void NextItem()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        OpenItemInCollection(null, true, false);
    }
    /// <summary>
    /// Mirror of NextItem that steps one item back.
    /// </summary>
    public void PreviousItem()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        OpenItemInCollection(null, false, true);
    }
    /// <summary>
    /// Fills the daily report item tab for currentObjectHolder from the same sources as the
    /// collection info panel: sprite, collection or sender, name, trend icon and the item's
    /// ItemSave state digit. There is no "not found" branch for digit 0, so for that digit every
    /// state and virality widget stays hidden.
    /// </summary>
    public void OpenItemTabDailyReport()
    {
        GameObject thisObject = currentObjectHolder;
        dailyReportItemTabItemImage.sprite = thisObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite; ;
        // Sizes the image to the texture's pixel width and height, so its on-screen size follows
        // the texture.
        dailyReportItemTabItemImage.rectTransform.sizeDelta = new Vector2(dailyReportItemTabItemImage.sprite.texture.width, dailyReportItemTabItemImage.sprite.texture.height);


        // ItemSave holds one character per item, at the item's index in allObjects, and this
        // character is the state compared below. The key must exist and the string must reach that
        // index.
        string stateString = PlayerPrefs.GetString("ItemSave")[allObjects.IndexOf(thisObject)].ToString();
        bool noCategory = false;

        // The collection is detected by a substring in the GameObject name. If a name holds
        // several tags, the first matching branch wins.
        if (thisObject.name.Contains("COL1"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 1";
        }
        else if (thisObject.name.Contains("COL2"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 2";
        }
        else if (thisObject.name.Contains("COL3"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 3";
        }
        else if (thisObject.name.Contains("COL4"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 4";
        }
        else if (thisObject.name.Contains("COL5"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 5";
        }
        else if (thisObject.name.Contains("COL6"))
        {
            dailyReportItemTabItemCollectionOrSender.text = "Collection 6";
        }
        else if (thisObject.name.Contains("COLX"))
        {
            // COLX items show their sender instead of a collection number.
            dailyReportItemTabItemCollectionOrSender.text = thisObject.transform.GetChild(0).GetComponent<ItemScript>().itemSender + "";
        }

        dailyReportItemTabItemName.text = thisObject.transform.GetChild(0).GetComponent<ItemScript>().itemName + "";
        // Names of 14 or more characters drop to font size 27; shorter names use 35. For example,
        // a 13-character name stays at 35.
        if (dailyReportItemTabItemName.text.Length >= 14)
        {
            dailyReportItemTabItemName.fontSize = 27;
        }
        else
        {
            dailyReportItemTabItemName.fontSize = 35;
        }

        // A trend tag TR1 to TR7 in the name picks one category sprite for the main icon and every
        // trend image. A name with none of these tags gets the mail type sprite and is treated as
        // having no category.
        if (thisObject.name.Contains("TR1"))
        {
            dailyReportItemTabTrendOrType.sprite = foodCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = foodCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR2"))
        {
            dailyReportItemTabTrendOrType.sprite = explosiveCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = explosiveCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR3"))
        {
            dailyReportItemTabTrendOrType.sprite = houseCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = houseCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR4"))
        {
            dailyReportItemTabTrendOrType.sprite = toyCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = toyCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR5"))
        {
            dailyReportItemTabTrendOrType.sprite = sportCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = sportCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR6"))
        {
            dailyReportItemTabTrendOrType.sprite = clothingCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = clothingCategorySprite;
            }
        }
        else if (thisObject.name.Contains("TR7"))
        {
            dailyReportItemTabTrendOrType.sprite = electronicsCategorySprite;
            foreach (Image x in dailyReportItemTabTrendImages)
            {
                x.sprite = electronicsCategorySprite;
            }
        }
        else
        {
            dailyReportItemTabTrendOrType.sprite = mailTypeSprite;
            noCategory = true;
        }

        // Resets the state, virality and price widgets before the state branch turns on the ones
        // that apply.
        dailyReportItemTabState1.SetActive(false);
        dailyReportItemTabState2.SetActive(false);
        dailyReportDoubledPrice.SetActive(false);

        dailyReportVirality0.SetActive(false);
        dailyReportVirality1.SetActive(false);
        dailyReportVirality2.SetActive(false);
        dailyReportVirality3.SetActive(false);
        dailyReportVirality4.SetActive(false);
        dailyReportVirality5.SetActive(false);

        // For categorised items both price markers stay hidden. The price markers appear only for
        // items without a category.
        if (noCategory == false)
        {
            dailyReportDoubledPrice.SetActive(false);
            dailyReportNotDoubledPrice.SetActive(false);
        }

        // Digit 1 shows state 1 with the uncrushed color and virality 0. Digits 2 through 7 show
        // state 2 with the crushed color and virality 0 through 5. For example, "5" gives the
        // state 2 holder, virality 3 and the crushed color.
        if (stateString == "1")
        {
            dailyReportItemTabState1.SetActive(true);
            dailyReportVirality0.SetActive(true);
            dailyReportItemTabItemImage.color = unCrushedItemColor;
            if(noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "2")
        {
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality0.SetActive(true);
            dailyReportItemTabItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "3")
        {
            // Digit 3 is the only state in which an item without a category shows the doubled
            // price marker instead of the not doubled one.
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality1.SetActive(true);
            dailyReportItemTabItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                dailyReportDoubledPrice.SetActive(true);
                dailyReportNotDoubledPrice.SetActive(false);
            }
        }
        else if (stateString == "4")
        {
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality2.SetActive(true);
            if (noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
            dailyReportItemTabItemImage.color = crushedItemColor;
        }
        else if (stateString == "5")
        {
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality3.SetActive(true);
            dailyReportItemTabItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "6")
        {
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality4.SetActive(true);
            dailyReportItemTabItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "7")
        {
            dailyReportItemTabState2.SetActive(true);
            dailyReportVirality5.SetActive(true);
            dailyReportItemTabItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                dailyReportNotDoubledPrice.SetActive(true);
            }
        }

        // Items without a category never show virality: every virality widget switched on above is
        // hidden again here.
        if (noCategory == true)
        {
            dailyReportVirality0.SetActive(false);
            dailyReportVirality1.SetActive(false);
            dailyReportVirality2.SetActive(false);
            dailyReportVirality3.SetActive(false);
            dailyReportVirality4.SetActive(false);
            dailyReportVirality5.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the item info panel. A non-null clickedObject picks the collection list from its COL
    /// tag and sets the index within it. right or left then moves the index by one, clamped to the
    /// list bounds. The item at that index fills the panel with its amount, lock requirement,
    /// image, collection or sender, trend and ItemSave state. itemInfoRequestedItemInteger and
    /// selectedCollectionObjects persist between calls, which is what lets NextItem and
    /// PreviousItem pass null.
    /// </summary>
    public void OpenItemInCollection(GameObject clickedObject, bool right, bool left)
    {
        collectionSidePipe.SetInteger("State", 0);
        currentWindow = "iteminfo";
        GameObject theGameObject = null;
        Sprite theSprite = null;
        bool noCategory = false;

        // If clickedObject carries no COL tag, the previous list and index are kept. clickedObject
        // must belong to the list of its tag; otherwise IndexOf gives -1, which is not a valid
        // index for the lookup below.
        if (clickedObject != null) 
        {
            if (clickedObject.name.Contains("COL1"))
            {
                itemInfoRequestedItemInteger = col1objects.IndexOf(clickedObject);
                selectedCollectionObjects = col1objects;
            }
            else if (clickedObject.name.Contains("COL2"))
            {
                itemInfoRequestedItemInteger = col2objects.IndexOf(clickedObject);
                selectedCollectionObjects = col2objects;
            }
            else if (clickedObject.name.Contains("COL3"))
            {
                itemInfoRequestedItemInteger = col3objects.IndexOf(clickedObject);
                selectedCollectionObjects = col3objects;
            }
            else if (clickedObject.name.Contains("COL4"))
            {
                itemInfoRequestedItemInteger = col4objects.IndexOf(clickedObject);
                selectedCollectionObjects = col4objects;
            }
            else if (clickedObject.name.Contains("COL5"))
            {
                itemInfoRequestedItemInteger = col5objects.IndexOf(clickedObject);
                selectedCollectionObjects = col5objects;
            }
            else if (clickedObject.name.Contains("COL6"))
            {
                itemInfoRequestedItemInteger = col6objects.IndexOf(clickedObject);
                selectedCollectionObjects = col6objects;
            }
            else if (clickedObject.name.Contains("COLX"))
            {
                itemInfoRequestedItemInteger = colXobjects.IndexOf(clickedObject);
                selectedCollectionObjects = colXobjects;
            }
        }
        // Stepping is clamped: right does nothing at the last index, and left does nothing at 0.
        // For example, with a list of 5 at index 4, right leaves the index at 4.
        if (right == true)
        {
            if (itemInfoRequestedItemInteger < (selectedCollectionObjects.Count - 1))
            {
                itemInfoRequestedItemInteger += 1;
            }
        }
        if (left == true)
        {
            if (itemInfoRequestedItemInteger > (0))
            {
                itemInfoRequestedItemInteger -= 1;
            }
        }
        // The next button is greyed on the last item and the previous button on the first; a
        // one-item list greys both.
        if (itemInfoRequestedItemInteger == (selectedCollectionObjects.Count - 1))
        {
            nextButtonImage.color = unableBlackButton;
        }
        else
        {
            nextButtonImage.color = blackButton;
        }
        if (itemInfoRequestedItemInteger == 0)
        {
            previousButtonImage.color = unableBlackButton;
        }
        else
        {
            previousButtonImage.color = blackButton;
        }

        theGameObject = selectedCollectionObjects[itemInfoRequestedItemInteger];
        theSprite = theGameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;

        int thisItemAmount = 0;
        if (PlayerPrefs.HasKey("ItemAmountSave"))
        {
            // ItemAmountSave stores one character per item at its allObjects index, and
            // DataCollection.ReturnValueFromCharacters converts that character into the crush
            // count. Without the key the count stays 0.
            thisItemAmount = DataCollection.dataInstance.ReturnValueFromCharacters(PlayerPrefs.GetString("ItemAmountSave")[allObjects.IndexOf(theGameObject)].ToString());
        }

        // Counts up to 30 show as the number, and 31 or more show "30+". For example, 30 gives
        // "30" and 45 gives "30+".
        if(thisItemAmount < 31)
        {
            itemInfoAmountOfCrushedThisItem.text = thisItemAmount + "";
        }
        else
        {
            itemInfoAmountOfCrushedThisItem.text = "30+";
        }
        // A count of 0 shows an empty label with the question mark. This runs after the text
        // above, so it replaces "0".
        if (thisItemAmount == 0)
        {
            itemInfoAmountOfCrushedThisItem.text = "";
            itemInfoAmountOfCrushedThisItemQuestionMark.SetActive(true);
        }
        else
        {
            itemInfoAmountOfCrushedThisItemQuestionMark.SetActive(false);
        }

        if (theGameObject != null)
        {
            // Items without an ItemUnlockRequirement component count as unlocked, and the locked
            // holder is hidden.
            if (theGameObject.GetComponent<ItemUnlockRequirement>() != null) //If this item has unlock requirements
            {
                if (theGameObject.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked() == false) //If item is not unlocked
                {
                    itemInfoItemLockedHolder.SetActive(true);
                    // A positive requirementAmount shows progress/requirement, with both values
                    // formatted by Collection.grandsAndMillions. Zero or less shows "???".
                    if (theGameObject.GetComponent<ItemUnlockRequirement>().requirementAmount > 0)
                    {
                        itemInfoItemLockedReasonText.text = Collection.grandsAndMillions(theGameObject.GetComponent<ItemUnlockRequirement>().progress) + "/" + Collection.grandsAndMillions(theGameObject.GetComponent<ItemUnlockRequirement>().requirementAmount);
                    }
                    else 
                    {
                        itemInfoItemLockedReasonText.text = "???";
                    }
                    itemInfoItemLockedImage.sprite = theGameObject.GetComponent<ItemUnlockRequirement>().requirementImage;
                    itemInfoItemLockedImage.rectTransform.sizeDelta = new Vector2(itemInfoItemLockedImage.sprite.texture.width, itemInfoItemLockedImage.sprite.texture.height);
                    // Fits the requirement image into a 93 by 93 box while keeping its aspect
                    // ratio: height is capped first, then width. For example, 120x186 becomes
                    // 60x93, and 200x100 keeps its height and is then width-capped to 93x46.5.
                    if(itemInfoItemLockedImage.rectTransform.sizeDelta.y > 93)
                    {
                        float height = itemInfoItemLockedImage.rectTransform.sizeDelta.y;
                        float width = itemInfoItemLockedImage.rectTransform.sizeDelta.x;
                        float desiredHeight = 93;
                        float newWidth = width * (desiredHeight / height);
                        itemInfoItemLockedImage.rectTransform.sizeDelta = new Vector2(newWidth, desiredHeight);
                    }
                    // Works on the already height-capped size, so an image too large in both
                    // directions ends with both sides at or under 93. For example, 300x186 becomes
                    // 150x93, then about 93x57.7.
                    if (itemInfoItemLockedImage.rectTransform.sizeDelta.x > 93)
                    {
                        float height = itemInfoItemLockedImage.rectTransform.sizeDelta.y;
                        float width = itemInfoItemLockedImage.rectTransform.sizeDelta.x;
                        float desiredWidth = 93;
                        float newHeight = height * (desiredWidth / width);
                        itemInfoItemLockedImage.rectTransform.sizeDelta = new Vector2(desiredWidth, newHeight);
                    }
                }
                else 
                {
                    itemInfoItemLockedHolder.SetActive(false);
                }
            }
            else 
            {
                itemInfoItemLockedHolder.SetActive(false);
            }
        }


        itemInfoHolder.SetActive(true);
        itemInfoItemImage.sprite = theSprite;
        // Sized to the texture's pixel dimensions with no cap, unlike the lock image above.
        itemInfoItemImage.rectTransform.sizeDelta = new Vector2(itemInfoItemImage.sprite.texture.width, itemInfoItemImage.sprite.texture.height);


        // Same one-character-per-item ItemSave lookup as in OpenItemTabDailyReport. The digit read
        // here drives every state widget below.
        string stateString = PlayerPrefs.GetString("ItemSave")[allObjects.IndexOf(theGameObject)].ToString();

        //Sets item collection text
        if (theGameObject.name.Contains("COL1"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 1";
        }
        else if (theGameObject.name.Contains("COL2"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 2";
        }
        else if (theGameObject.name.Contains("COL3"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 3";
        }
        else if (theGameObject.name.Contains("COL4"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 4";
        }
        else if (theGameObject.name.Contains("COL5"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 5";
        }
        else if (theGameObject.name.Contains("COL6"))
        {
            itemInfoItemCollectionOrSender.text = "Collection 6";
        }
        else if (theGameObject.name.Contains("COLX"))
        {
            // DiscoverySave holds one character per item at its allObjects index. A '1' on a COLX
            // item sends the item to WriteDiscoveryString with false and 2. It then hides child 2
            // of the grid entry in collectionTabXitems whose image matches the item's sprite,
            // stopping at the first match.
            if (PlayerPrefs.GetString("DiscoverySave")[allObjects.IndexOf(theGameObject)] == '1') 
            {
                WriteDiscoveryString(false, 2, theGameObject);

                foreach (Transform child in collectionTabXitems.transform.GetChild(0).transform)
                {
                    if (child.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite == theGameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite)
                    {
                        child.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }

        if (theGameObject.name.Contains("TR1"))
        {
            itemInfoItemTrendOrType.sprite = foodCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = foodCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR2"))
        {
            itemInfoItemTrendOrType.sprite = explosiveCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = explosiveCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR3"))
        {
            itemInfoItemTrendOrType.sprite = houseCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = houseCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR4"))
        {
            itemInfoItemTrendOrType.sprite = toyCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = toyCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR5"))
        {
            itemInfoItemTrendOrType.sprite = sportCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = sportCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR6"))
        {
            itemInfoItemTrendOrType.sprite = clothingCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = clothingCategorySprite;
            }
        }
        else if (theGameObject.name.Contains("TR7"))
        {
            itemInfoItemTrendOrType.sprite = electronicsCategorySprite;
            foreach (Image x in iteminfoTrendImages)
            {
                x.sprite = electronicsCategorySprite;
            }
        }
        else
        {
            itemInfoItemTrendOrType.sprite = mailTypeSprite;
            noCategory = true;
        }

        itemInfoState0.SetActive(false);
        itemInfoState1.SetActive(false);
        itemInfoState2.SetActive(false);
        itemInfoDoubledPrice.SetActive(false);


        itemInfoViralityUnknown.SetActive(false);
        itemInfoVirality0.SetActive(false);
        itemInfoVirality1.SetActive(false);
        itemInfoVirality2.SetActive(false);
        itemInfoVirality3.SetActive(false);
        itemInfoVirality4.SetActive(false);
        itemInfoVirality5.SetActive(false);

        if (noCategory == false)
        {
            itemInfoDoubledPrice.SetActive(false);
            itemInfoNotDoubledPrice.SetActive(false);
        }

        // State 0 shows "???" as the name, the unknown virality marker and the not-found color.
        // COLX items also replace the sender with "???". The name handling here and in the else
        // branch runs before the state digit branch below.
        if (stateString == "0") //Not found
        {
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
            // For unfound items the category icon becomes a question mark, except when it is the
            // mail type sprite.
            if (itemInfoItemTrendOrType.sprite != mailTypeSprite) 
            { 
                itemInfoItemTrendOrType.sprite = questionMarkButtonSprite; 
            }
            itemInfoItemName.text = "???";
            itemInfoItemName.fontSize = 35;
            itemInfoState0.SetActive(true);
            itemInfoViralityUnknown.SetActive(true);
            itemInfoItemImage.color = notFoundItemColor;
            if (theGameObject.name.Contains("COLX"))
            {
                itemInfoItemCollectionOrSender.text = "???";
            }
        }
        else
        {
            // Any digit other than 0 reveals the real name and, for COLX items, the sender. Font
            // sizing uses the same 14-character rule as the daily report tab.
            itemInfoItemName.text = theGameObject.transform.GetChild(0).GetComponent<ItemScript>().itemName + "";
            if (itemInfoItemName.text.Length >= 14)
            {
                itemInfoItemName.fontSize = 27;
            }
            else
            {
                itemInfoItemName.fontSize = 35;
            }

            if (theGameObject.name.Contains("COLX"))
            {
                itemInfoItemCollectionOrSender.text = theGameObject.transform.GetChild(0).GetComponent<ItemScript>().itemSender + "";
            }
        }
        // Same digit mapping as the daily report tab: 1 is uncrushed with virality 0, and 2 to 7
        // are crushed with virality 0 to 5.
        if (stateString == "1")
        {
            itemInfoState1.SetActive(true);
            itemInfoVirality0.SetActive(true);
            itemInfoItemImage.color = unCrushedItemColor;
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "2")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality0.SetActive(true);
            itemInfoItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "3")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality1.SetActive(true);
            itemInfoItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                itemInfoDoubledPrice.SetActive(true);
                itemInfoNotDoubledPrice.SetActive(false);
            }
        }
        else if (stateString == "4")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality2.SetActive(true);
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
            itemInfoItemImage.color = crushedItemColor;
        }
        else if (stateString == "5")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality3.SetActive(true);
            itemInfoItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "6")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality4.SetActive(true);
            itemInfoItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
        }
        else if (stateString == "7")
        {
            itemInfoState2.SetActive(true);
            itemInfoVirality5.SetActive(true);
            itemInfoItemImage.color = crushedItemColor;
            if (noCategory == true)
            {
                itemInfoNotDoubledPrice.SetActive(true);
            }
        }

        // The unknown virality marker is hidden here too, so an item without a category shows no
        // virality row even in state 0.
        if (noCategory == true)
        {
            itemInfoViralityUnknown.SetActive(false);
            itemInfoVirality0.SetActive(false);
            itemInfoVirality1.SetActive(false);
            itemInfoVirality2.SetActive(false);
            itemInfoVirality3.SetActive(false);
            itemInfoVirality4.SetActive(false);
            itemInfoVirality5.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the info panel and sets the collection side pipe back to State 1; OpenItemInCollection
    /// sets it to 0.
    /// </summary>
    public void CloseItemInfo()
    {
        collectionSidePipe.SetInteger("State", 1);
        SoundManager.soundInstance.ClickSoundFunction();
        itemInfoHolder.SetActive(false);
    }
    #region TutorialMethods
    /// <summary>
    /// Returns -1 when the object is not in allObjects.
    /// </summary>
    public int GetRequestedItemIndexInAllObjects(GameObject requestedObj) 
    {
        return allObjects.IndexOf(requestedObj);
    }
    /// <summary>
    /// Returns true when the object's ItemSave digit is above zero, so any found state counts,
    /// including the uncrushed state 1. A null object or a missing ItemSave key gives false.
    /// int.Parse expects the stored character to be a digit.
    /// </summary>
    public bool IsRequestedItemDestroyed(GameObject requestedObject) 
    {
        bool destroyed = false;
        if (requestedObject != null && PlayerPrefs.HasKey("ItemSave")) 
        { 
            if(int.Parse(PlayerPrefs.GetString("ItemSave")[allObjects.IndexOf(requestedObject)].ToString()) > 0) 
            { 
                destroyed = true;
            }
        }
        return destroyed;
    }
    #endregion
}
