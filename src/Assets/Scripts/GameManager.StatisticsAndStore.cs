/*
 * Opens, closes and switches tabs on the statistics and store panels of GameManager, and redraws
 * the store's camera slots and in-app purchase page. Opening either panel hides the other main
 * windows and sets currentWindow. It then restores the slider and side-pipe animator state for
 * whichever tab object is still active, so the last tab chosen comes back. Closing sets
 * currentWindow back to "menu" or "showchooseitem" and calls EnterMainmenuStuff. Each tab method
 * deactivates every tab of its panel, then activates one and gives its button the selectedTab
 * sprite. UpdateStore and HandleStoreIapPageStuff rebuild store visuals from ownership flags and
 * price fields held on this class.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class GameManager : MonoBehaviour {
    //statistics
	public void StatisticsOnOff(){
		// The click sound plays in both branches; which branch runs depends only on whether the
		// statistics object is currently active in the hierarchy.
		SoundManager.soundInstance.ClickSoundFunction ();
		if (statistics.activeInHierarchy == false) {
			// All five sliders are hidden first so that the checks below show only the slider of
			// the tab left active, since tab objects keep their state between openings.
			statistics1slider.gameObject.SetActive (false);
			statistics2slider.gameObject.SetActive (false);
			statistics3slider.gameObject.SetActive (false);
			statistics4slider.gameObject.SetActive (false);
			statistics5slider.gameObject.SetActive (false);
			// currentWindow holds one of the strings used in this file: "statistics", "store",
			// "menu" or "showchooseitem".
			currentWindow = "statistics";
			statisticsExtraButtons.SetActive (true);
			menuButtonsHolder.SetActive (false);
			// Statistics data is loaded before the panel object is activated below.
			DataCollection.dataInstance.OpenStatisticsLoadAllData ();

			// Statistics, store, collection view and business window are mutually hidden here, so
			// only this panel of the four stays visible.
			statistics.SetActive(true);
			store.SetActive (false);
			collectionView.SetActive (false);
			businessWindow.SetActive (false);
			ExitMainmenuStuff ();
			SwitchCurrencyFunction(0,false);
			// The trend streak holder is hidden while this panel sits over the choose-item window,
			// and shown again in the close branch.
			if (chooseItemWindow.activeInHierarchy == true) {
				currentTrendStreakHolder.SetActive (false);
			}
			// Tab 1 sets the side pipe State to 0 and tabs 2 to 5 set it to 1, matching what each
			// StatisticsTab method sets. If several tabs were active, the last check that matches
			// decides the final State.
			if (statisticsTab1.activeInHierarchy == true) {
				statisticsSidePipe.SetInteger ("State", 0);
				statistics1slider.gameObject.SetActive (true);
			}
			if (statisticsTab2.activeInHierarchy == true) {
				statistics2slider.gameObject.SetActive (true);
				statisticsSidePipe.SetInteger ("State", 1);
			}
			if (statisticsTab3.activeInHierarchy == true) {
				statistics3slider.gameObject.SetActive (true);
				statisticsSidePipe.SetInteger ("State", 1);
			}
			if (statisticsTab4.activeInHierarchy == true) {
				statistics4slider.gameObject.SetActive (true);
				statisticsSidePipe.SetInteger ("State", 1);
			}
			if (statisticsTab5.activeInHierarchy == true) {
				statistics5slider.gameObject.SetActive (true);
				statisticsSidePipe.SetInteger ("State", 1);
			}
		} 
		else {
			// On close, currentWindow becomes "showchooseitem" if the choose-item window is still
			// open; otherwise it becomes "menu".
			currentWindow = "menu";
			if (chooseItemWindow.activeInHierarchy == true) {
				currentWindow = "showchooseitem";
			}
			statisticsExtraButtons.SetActive (false);
			menuButtonsHolder.SetActive (true);
			statistics.SetActive (false);
			EnterMainmenuStuff ();
			SwitchCurrencyFunction (0, false);
			if (chooseItemWindow.activeInHierarchy == true) {
				currentTrendStreakHolder.SetActive (true);
			}
		}
		// Button animators are refreshed after both opening and closing.
		UpdateAllButtonAnimators ();
	}
	/// <summary>
	/// Shows slider 1, titles the panel "OVERVIEW" and gives only tab 1 the selected sprite. Side
	/// pipe State 0 here, where the other four tab methods use 1.
	/// </summary>
	public void StatisticsTab1(){
		statistics1slider.gameObject.SetActive (true);
		statistics2slider.gameObject.SetActive (false);
		statistics3slider.gameObject.SetActive (false);
		statistics4slider.gameObject.SetActive (false);
		statistics5slider.gameObject.SetActive (false);
		statisticsTitleText.text = "OVERVIEW";
		SoundManager.soundInstance.ClickSoundFunction ();
		statisticsTab1.SetActive (true);
		statisticsTab1buttonImage.sprite = selectedTab;
		statisticsTab2.SetActive (false);
		statisticsTab2buttonImage.sprite = unSelectedTab;
		statisticsTab3.SetActive (false);
		statisticsTab3buttonImage.sprite = unSelectedTab;
		statisticsTab4.SetActive (false);
		statisticsTab4buttonImage.sprite = unSelectedTab;
		statisticsTab5.SetActive (false);
		statisticsTab5buttonImage.sprite = unSelectedTab;
        statisticsSidePipe.SetInteger("State", 0);
	}
	/// <summary>
	/// Same pattern as StatisticsTab1 for tab 2 and slider 2, titled "FINANCE", with side pipe
	/// State 1.
	/// </summary>
	public void StatisticsTab2(){
		statistics1slider.gameObject.SetActive (false);
		statistics2slider.gameObject.SetActive (true);
		statistics3slider.gameObject.SetActive (false);
		statistics4slider.gameObject.SetActive (false);
		statistics5slider.gameObject.SetActive (false);
		statisticsTitleText.text = "FINANCE";
		SoundManager.soundInstance.ClickSoundFunction ();
		statisticsTab1.SetActive (false);
		statisticsTab1buttonImage.sprite = unSelectedTab;
		statisticsTab2.SetActive (true);
		statisticsTab2buttonImage.sprite = selectedTab;
		statisticsTab3.SetActive (false);
		statisticsTab3buttonImage.sprite = unSelectedTab;
		statisticsTab4.SetActive (false);
		statisticsTab4buttonImage.sprite = unSelectedTab;
		statisticsTab5.SetActive (false);
		statisticsTab5buttonImage.sprite = unSelectedTab;
        statisticsSidePipe.SetInteger("State", 1);
    }
	/// <summary>
	/// Same pattern for tab 3 and slider 3, titled "COMMENTS", with side pipe State 1.
	/// </summary>
	public void StatisticsTab3(){
		statistics1slider.gameObject.SetActive (false);
		statistics2slider.gameObject.SetActive (false);
		statistics3slider.gameObject.SetActive (true);
		statistics4slider.gameObject.SetActive (false);
		statistics5slider.gameObject.SetActive (false);
		statisticsTitleText.text = "COMMENTS";
		SoundManager.soundInstance.ClickSoundFunction ();
		statisticsTab1.SetActive (false);
		statisticsTab1buttonImage.sprite = unSelectedTab;
		statisticsTab2.SetActive (false);
		statisticsTab2buttonImage.sprite = unSelectedTab;
		statisticsTab3.SetActive (true);
		statisticsTab3buttonImage.sprite = selectedTab;
		statisticsTab4.SetActive (false);
		statisticsTab4buttonImage.sprite = unSelectedTab;
		statisticsTab5.SetActive (false);
		statisticsTab5buttonImage.sprite = unSelectedTab;
        statisticsSidePipe.SetInteger("State", 1);
    }
    /// <summary>
    /// Same pattern for tab 4 and slider 4, titled "ITEMS", with side pipe State 1.
    /// </summary>
    public void StatisticsTab4()
    {
        statistics1slider.gameObject.SetActive(false);
        statistics2slider.gameObject.SetActive(false);
        statistics3slider.gameObject.SetActive(false);
        statistics4slider.gameObject.SetActive(true);
        statistics5slider.gameObject.SetActive(false);
        statisticsTitleText.text = "ITEMS";
        SoundManager.soundInstance.ClickSoundFunction();
        statisticsTab1.SetActive(false);
        statisticsTab1buttonImage.sprite = unSelectedTab;
        statisticsTab2.SetActive(false);
        statisticsTab2buttonImage.sprite = unSelectedTab;
        statisticsTab3.SetActive(false);
        statisticsTab3buttonImage.sprite = unSelectedTab;
        statisticsTab4.SetActive(true);
        statisticsTab4buttonImage.sprite = selectedTab;
        statisticsTab5.SetActive(false);
        statisticsTab5buttonImage.sprite = unSelectedTab;
        statisticsSidePipe.SetInteger("State", 1);
    }
    /// <summary>
    /// Same pattern for tab 5 and slider 5, titled "EXTRAS", with side pipe State 1.
    /// </summary>
    public void StatisticsTab5(){
		statistics1slider.gameObject.SetActive (false);
		statistics2slider.gameObject.SetActive (false);
		statistics3slider.gameObject.SetActive (false);
		statistics4slider.gameObject.SetActive (false);			
		statistics5slider.gameObject.SetActive (true);
		statisticsTitleText.text = "EXTRAS";
		SoundManager.soundInstance.ClickSoundFunction ();
		statisticsTab1.SetActive (false);
		statisticsTab1buttonImage.sprite = unSelectedTab;
		statisticsTab2.SetActive (false);
		statisticsTab2buttonImage.sprite = unSelectedTab;
		statisticsTab3.SetActive (false);
		statisticsTab3buttonImage.sprite = unSelectedTab;
		statisticsTab4.SetActive (false);
		statisticsTab4buttonImage.sprite = unSelectedTab;
		statisticsTab5.SetActive (true);
		statisticsTab5buttonImage.sprite = selectedTab;	
        statisticsSidePipe.SetInteger("State", 1);
    }
	//store
	public void CloseStoreOverlayClick(){
		SoundManager.soundInstance.ClickSoundFunction ();
		ChangeTopBarItemsToSelectedState (1);
		store.SetActive (false);
		storeDeactivateOverlay.SetActive (false);
		Collection.collectionInstance.FullRepairWholeAnimFunction (1);
		ingameStoreIsOpen = false;
	}
	/// <summary>
	/// clickSound lets callers toggle the store silently. Merch slot availability is checked and
	/// storeNewObject hidden on every call, whether opening or closing.
	/// </summary>
	public void StoreOnOff(bool clickSound){
		MerchandiseManager.merchandiseInstance.CheckMerchSlotAvailables ();
		storeNewObject.SetActive (false);
		if (clickSound) {
			SoundManager.soundInstance.ClickSoundFunction ();
		}
		if (store.activeInHierarchy == false) {
			currentWindow = "store";
			if (chooseItemWindow.activeInHierarchy == true) {
				currentTrendStreakHolder.SetActive (false);
			}
			// While gameOn is true the overlay is shown and ingameStoreIsOpen is set. With the
			// workshop open, the overlay is shown but the flag is left as it was.
			if (gameOn == true) {
				storeDeactivateOverlay.SetActive (true);
				ingameStoreIsOpen = true;
			}
			if (workshopHolder.activeInHierarchy == true) {
				storeDeactivateOverlay.SetActive (true);
			}
			// Top bar goes to state 0 while the store is open.
			ChangeTopBarItemsToSelectedState (0);
			storeTutorialHand1.SetActive (false);
			storeTutorialHand2.SetActive (false);
			store.SetActive (true);
			collectionView.SetActive (false);
			statistics.SetActive(false);
			businessWindow.SetActive (false);
			ExitMainmenuStuff ();
			// The side pipe State starts at 0 and only tabs 1, 4 and 5 raise it to 1, so tabs 2
			// and 3 stay at 0, as StoreTab2 and StoreTab3 set it.
			storeSidePipe.SetInteger ("State", 0);
			if (storeTab1.activeInHierarchy == true) {
				storeSidePipe.SetInteger ("State", 1);
				storeCameraSlider.gameObject.SetActive (true);
				storeIapSlider.gameObject.SetActive (false);
				storeMerchandiseSlider.gameObject.SetActive (false);
			}
			// Tabs 4 and 5 both refresh the in-app purchase page before their slider is chosen.
			if (storeTab4.activeInHierarchy == true) {
				HandleStoreIapPageStuff ();
				storeSidePipe.SetInteger ("State", 1);
				storeCameraSlider.gameObject.SetActive (false);
				storeIapSlider.gameObject.SetActive (false);
				storeMerchandiseSlider.gameObject.SetActive (true);
			}
			if (storeTab5.activeInHierarchy == true) {
				HandleStoreIapPageStuff ();
				storeSidePipe.SetInteger ("State", 1);
				storeCameraSlider.gameObject.SetActive (false);
				storeIapSlider.gameObject.SetActive (true);
				storeMerchandiseSlider.gameObject.SetActive (false);
			}
			// Currency 0 for tabs 1 and 2 and 1 for tab 3, the same values StoreTab1 to StoreTab3
			// pass. Tabs 4 and 5 leave the currency as it was.
			if (storeTab1.activeInHierarchy == true) {
				SwitchCurrencyFunction(0,false);
			}
			if (storeTab2.activeInHierarchy == true) {
				SwitchCurrencyFunction(0,false);
			}
			if (storeTab3.activeInHierarchy == true) {
				SwitchCurrencyFunction(1,false);
			}
			if (storeTab4.activeInHierarchy == true) {
				// Merchandise order visuals are refreshed only when tab 4 is the one being
				// reopened.
				MerchandiseManager.merchandiseInstance.UpdateOrderVisuals ();
			}
		} 
		else {
			// On close, currentWindow falls back as in StatisticsOnOff, and currency is reset to
			// 0.
			currentWindow = "menu";
			if (chooseItemWindow.activeInHierarchy == true) {
				currentWindow = "showchooseitem";
			}
			store.SetActive (false);
			EnterMainmenuStuff ();
			SwitchCurrencyFunction (0, false);
			if (chooseItemWindow.activeInHierarchy == true) {
				currentTrendStreakHolder.SetActive (true);
			}
		}
		// Store items, button animators and merchandise notifications are refreshed after both
		// opening and closing.
		UpdateStore ();
		UpdateAllButtonAnimators ();
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}
	/// <summary>
	/// Maps currentCamInt 1 to 10 onto cam1sprite to cam10sprite. Any other value, such as 0 or 11,
	/// keeps the initial cam1sprite, so this method never returns a sprite outside those ten
	/// fields.
	/// </summary>
	public Sprite GetCurrentCameraSprite(){
		Sprite sprite = cam1sprite;
		if (currentCamInt == 1) {
			sprite = cam1sprite;
		} 
		else if (currentCamInt == 2) {
			sprite = cam2sprite;
		} 
		else if (currentCamInt == 3) {
			sprite = cam3sprite;
		} 
		else if (currentCamInt == 4) {
			sprite = cam4sprite;
		} 
		else if (currentCamInt == 5) {
			sprite = cam5sprite;
		} 
		else if (currentCamInt == 6) {
			sprite = cam6sprite;
		} 
		else if (currentCamInt == 7) {
			sprite = cam7sprite;
		} 
		else if (currentCamInt == 8) {
			sprite = cam8sprite;
		} 
		else if (currentCamInt == 9) {
			sprite = cam9sprite;
		} 
		else if (currentCamInt == 10) {
			sprite = cam10sprite;
		}
		return sprite;
	}
	/// <summary>
	/// For each of the ten camera slots, the first child of camNitemInStore holds the slot Image.
	/// That holder's first child is the price tag, whose own first child carries the price Text, so
	/// the child order in the hierarchy decides what is updated. Ends by saving currentCamInt to
	/// PlayerPrefs under "CurrentCam".
	/// </summary>
	public void UpdateStore(){
		GameObject store1Holder = cam1itemInStore.transform.GetChild (0).gameObject;
		Image item1Image = store1Holder.GetComponent<Image> ();

		GameObject store2Holder = cam2itemInStore.transform.GetChild (0).gameObject;
		Image item2Image = store2Holder.GetComponent<Image> ();

		GameObject store3Holder = cam3itemInStore.transform.GetChild (0).gameObject;
		Image item3Image = store3Holder.GetComponent<Image> ();

		GameObject store4Holder = cam4itemInStore.transform.GetChild (0).gameObject;
		Image item4Image = store4Holder.GetComponent<Image> ();

		GameObject store5Holder = cam5itemInStore.transform.GetChild (0).gameObject;
		Image item5Image = store5Holder.GetComponent<Image> ();

		GameObject store6Holder = cam6itemInStore.transform.GetChild (0).gameObject;
		Image item6Image = store6Holder.GetComponent<Image> ();

		GameObject store7Holder = cam7itemInStore.transform.GetChild (0).gameObject;
		Image item7Image = store7Holder.GetComponent<Image> ();

		GameObject store8Holder = cam8itemInStore.transform.GetChild (0).gameObject;
		Image item8Image = store8Holder.GetComponent<Image> ();

		GameObject store9Holder = cam9itemInStore.transform.GetChild (0).gameObject;
		Image item9Image = store9Holder.GetComponent<Image> ();

		GameObject store10Holder = cam10itemInStore.transform.GetChild (0).gameObject;
		Image item10Image = store10Holder.GetComponent<Image> ();
		//cam1
		if (hasCam1 == true) {
            // An owned camera hides its price tag and uses the purchased sprite.
            store1Holder.transform.GetChild (0).gameObject.SetActive (false);
            item1Image.sprite = purchasedItemSprite;
		} else {
            // An unowned camera shows its price tag. Cameras 1 to 3 show the raw price, while
            // cameras 4 to 10 pass it through Collection.grandsAndMillions.
            store1Holder.transform.GetChild(0).gameObject.SetActive (true);
            store1Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = cam1price + string.Empty;
			item1Image.sprite = unPurchasedItemSprite;
		}
		//cam2
		if (hasCam2 == true) {
            store2Holder.transform.GetChild(0).gameObject.SetActive (false);
            item2Image.sprite = purchasedItemSprite;
		} else {
            store2Holder.transform.GetChild(0).gameObject.SetActive(true);
            store2Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = cam2price + string.Empty;
			item2Image.sprite = unPurchasedItemSprite;
		}
		//cam3
		if (hasCam3 == true) {
            store3Holder.transform.GetChild(0).gameObject.SetActive (false);
            item3Image.sprite = purchasedItemSprite;
		} else {
            store3Holder.transform.GetChild(0).gameObject.SetActive(true);
            store3Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = cam3price + string.Empty;
			item3Image.sprite = unPurchasedItemSprite;
		}
		//cam4
		if (hasCam4 == true) {
            store4Holder.transform.GetChild(0).gameObject.SetActive (false);
            item4Image.sprite = purchasedItemSprite;
		} else {
            store4Holder.transform.GetChild(0).gameObject.SetActive(true);
            // From camera 4 on, prices are formatted by Collection.grandsAndMillions before
            // display.
            store4Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam4price) + string.Empty;
			item4Image.sprite = unPurchasedItemSprite;
		}
		//cam5
		if (hasCam5 == true) {
            store5Holder.transform.GetChild(0).gameObject.SetActive (false);
            item5Image.sprite = purchasedItemSprite;
		} else {
            store5Holder.transform.GetChild(0).gameObject.SetActive(true);
            store5Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam5price) + string.Empty;
			item5Image.sprite = unPurchasedItemSprite;
		}
		//cam6
		if (hasCam6 == true) {
            store6Holder.transform.GetChild(0).gameObject.SetActive (false);
            item6Image.sprite = purchasedItemSprite;
		} else {
            store6Holder.transform.GetChild(0).gameObject.SetActive(true);
            store6Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam6price) + string.Empty;
			item6Image.sprite = unPurchasedItemSprite;
		}
		//cam7
		if (hasCam7 == true) {
            store7Holder.transform.GetChild(0).gameObject.SetActive (false);
            item7Image.sprite = purchasedItemSprite;
		} else {
            store7Holder.transform.GetChild(0).gameObject.SetActive(true);
            store7Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam7price) + string.Empty;
			item7Image.sprite = unPurchasedItemSprite;
		}
		//cam8
		if (hasCam8 == true) {
            store8Holder.transform.GetChild(0).gameObject.SetActive (false);
            item8Image.sprite = purchasedItemSprite;
		} else {
            store8Holder.transform.GetChild(0).gameObject.SetActive(true);
            store8Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam8price) + string.Empty;
			item8Image.sprite = unPurchasedItemSprite;
		}
		//cam9
		if (hasCam9 == true) {
            store9Holder.transform.GetChild(0).gameObject.SetActive (false);
            item9Image.sprite = purchasedItemSprite;
		} else {
            store9Holder.transform.GetChild(0).gameObject.SetActive(true);
            store9Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam9price) + string.Empty;
			item9Image.sprite = unPurchasedItemSprite;
		}
		//cam10
		if (hasCam10 == true) {
            store10Holder.transform.GetChild(0).gameObject.SetActive (false);
            item10Image.sprite = purchasedItemSprite;
		} else {
            store10Holder.transform.GetChild(0).gameObject.SetActive(true);
            store10Holder.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text = Collection.grandsAndMillions(cam10price) + string.Empty;
			item10Image.sprite = unPurchasedItemSprite;
		}
		//Highlight
		if (currentCamInt == 1) {
			// Highlighting runs after the ownership pass so the selected sprite replaces the
			// purchased one. For example, with currentCamInt 3 and hasCam3 true, item3Image ends
			// as selectedItemSprite. A value outside 1 to 10 highlights no slot.
			item1Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 2) {
			item2Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 3) {
			item3Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 4) {
			item4Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 5) {
			item5Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 6) {
			item6Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 7) {
			item7Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 8) {
			item8Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 9) {
			item9Image.sprite = selectedItemSprite;
		}
		if (currentCamInt == 10) {
			item10Image.sprite = selectedItemSprite;
		}
		//save current camera
		PlayerPrefs.SetInt ("CurrentCam", currentCamInt);
	}
	/// <summary>
	/// Deselects all five store tabs and gives every tab button the unselected sprite. Sliders are
	/// left untouched, so each StoreTab method sets them itself after this call.
	/// </summary>
	public void ResetStoreTabs(){
		storeTab1.SetActive (false);
		storeTab2.SetActive (false);
		storeTab3.SetActive (false);
		storeTab4.SetActive (false);
		storeTab5.SetActive (false);
		storeTab1image.sprite = unSelectedTab;
		storeTab2image.sprite = unSelectedTab;
		storeTab3image.sprite = unSelectedTab;
		storeTab4image.sprite = unSelectedTab;
		storeTab5image.sprite = unSelectedTab;
	}
	/// <summary>
	/// The only store tab that always plays the click sound. It shows the camera slider, uses
	/// currency 0 and sets the side pipe State to 1.
	/// </summary>
	public void StoreTab1(){
		SoundManager.soundInstance.ClickSoundFunction ();
		SwitchCurrencyFunction(0,false);
		ResetStoreTabs ();
		storeSidePipe.SetInteger ("State", 1);
		storeCameraSlider.gameObject.SetActive (true);
		storeIapSlider.gameObject.SetActive (false);
		storeMerchandiseSlider.gameObject.SetActive (false);
		storeTitleText.text = "CAMERAS";
		storeTab1.SetActive (true);
		storeTab1image.sprite = selectedTab;
		// While tutorialPhaseInt is below 100, the second tutorial hand is hidden on this tab and
		// shown on tabs 2 to 5.
		if (tutorialPhaseInt < 100) {
			storeTutorialHand2.SetActive (false);
		}
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}
	/// <summary>
	/// Side pipe State 0 and currency 0, titled "FREEZES".
	/// </summary>
	public void StoreTab2(bool makeSound){
		if(makeSound){SoundManager.soundInstance.ClickSoundFunction ();}
		SwitchCurrencyFunction(0,false);
		ResetStoreTabs ();
		storeSidePipe.SetInteger ("State", 0);
		storeTitleText.text = "FREEZES";
		storeTab2.SetActive (true);
		storeTab2image.sprite = selectedTab;
		if (tutorialPhaseInt < 100) {
			storeTutorialHand2.SetActive (true);
		}
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}
	/// <summary>
	/// Uses currency 1, the only store tab that does, with side pipe State 0.
	/// </summary>
	public void StoreTab3(bool makeSound){
		if(makeSound){SoundManager.soundInstance.ClickSoundFunction ();}
		storeTitleText.text = "REPAIRS";
		SwitchCurrencyFunction(1,false);
		ResetStoreTabs ();
		storeSidePipe.SetInteger ("State", 0);
		storeTab3.SetActive (true);
		storeTab3image.sprite = selectedTab;
		if (tutorialPhaseInt < 100) {
			storeTutorialHand2.SetActive (true);
		}
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}
	/// <summary>
	/// Shows the merchandise slider and refreshes order visuals after tab 4 becomes active.
	/// </summary>
	public void StoreTab4(bool makeSound){
		if(makeSound){SoundManager.soundInstance.ClickSoundFunction ();}
		ResetStoreTabs ();
		storeSidePipe.SetInteger ("State", 1);
		storeCameraSlider.gameObject.SetActive (false);
		storeIapSlider.gameObject.SetActive (false);
		storeMerchandiseSlider.gameObject.SetActive (true);
		storeTitleText.text = "MERCHANDISE";
		storeTab4.SetActive (true);
		storeTab4image.sprite = selectedTab;
		MerchandiseManager.merchandiseInstance.UpdateOrderVisuals ();
		if (tutorialPhaseInt < 100) {
			storeTutorialHand2.SetActive (true);
		}
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}
	/// <summary>
	/// Refreshes the purchase page before resetting tabs, shows the purchase slider and hides
	/// storeNewIaps once this tab is opened.
	/// </summary>
	public void StoreTab5(bool makeSound){
		if(makeSound){SoundManager.soundInstance.ClickSoundFunction ();}
		storeTitleText.text = "STORE";
		HandleStoreIapPageStuff ();
		ResetStoreTabs ();
		storeSidePipe.SetInteger ("State", 1);
		storeCameraSlider.gameObject.SetActive (false);
		storeIapSlider.gameObject.SetActive (true);
		storeMerchandiseSlider.gameObject.SetActive (false);
		storeNewIaps.SetActive (false);
		storeTab5.SetActive (true);
		storeTab5image.sprite = selectedTab;
		if (tutorialPhaseInt < 100) {
			storeTutorialHand2.SetActive (true);
		}
		MerchandiseManager.merchandiseInstance.HandleMerchandiseNotificationStuff ();
	}

	/// <summary>
	/// ReadIapSaves runs first so the price and purchase fields read below are current. Each price
	/// is shown through default float-to-string conversion. Any price not above 0.1, for example 0,
	/// shows "N/A" instead.
	/// </summary>
	public void HandleStoreIapPageStuff(){
		ReadIapSaves ();
		if (diamondIapPack1priceFloat > 0.1f) {
			diamondIapPack1PriceText.text = diamondIapPack1priceFloat + string.Empty;
		} else {
			diamondIapPack1PriceText.text = "N/A";
		}
		if (diamondIapPack2priceFloat > 0.1f) {
			diamondIapPack2PriceText.text = diamondIapPack2priceFloat + string.Empty;
		} else {
			diamondIapPack2PriceText.text = "N/A";
		}
		if (diamondIapPack3priceFloat > 0.1f) {
			diamondIapPack3PriceText.text = diamondIapPack3priceFloat + string.Empty;
		} else {
			diamondIapPack3PriceText.text = "N/A";
		}
		//annivarsary business
		if (hasPurchasedRenvivo == false) {
			// The checkmark is hidden and the price shown until the purchase flag is set; after
			// that only the checkmark is shown.
			hasPurchasedRenvivoCheckmark.SetActive (false);
			if (renvivoBusinessPriceFloat > 0.1f) {
				renvivoPriceText.text = renvivoBusinessPriceFloat + string.Empty;
			} else {
				renvivoPriceText.text = "N/A";
			}
		} else {
			hasPurchasedRenvivoCheckmark.SetActive (true);
		}
		//laurie
		if (hasPurchasedBrirario == false) {
			// The else-if chain picks the first level not yet bought, out of six flags checked in
			// order. For example, with levels 1 and 2 bought and level 3 not, the row reads 45%
			// and shows brirarioRepairer3PriceFloat. Level 1 and the final entry use font size 30;
			// upgrade levels use 28.
			brirarioRepairerTitleText.text = "L.A.U.R.I";
			brirarioRepairerTitleText.fontSize = 30;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 25% after every crush";
			if (brirarioRepairerPriceFloat > 0.1f) {
				brirarioRepairerPriceText.text = brirarioRepairerPriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		} 
		else if (hasPurchasedBrirario2 == false) {
			// Upgrade levels differ only in the percentage text and the price field read.
			brirarioRepairerTitleText.text = "UPGRADE L.A.U.R.I ";
			brirarioRepairerTitleText.fontSize = 28;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 35% after every crush";
			if (brirarioRepairer2PriceFloat > 0.1f) {				
				brirarioRepairerPriceText.text = brirarioRepairer2PriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		} 
		else if (hasPurchasedBrirario3 == false) {
			brirarioRepairerTitleText.text = "UPGRADE L.A.U.R.I ";
			brirarioRepairerTitleText.fontSize = 28;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 45% after every crush";
			if (brirarioRepairer3PriceFloat > 0.1f) {				
				brirarioRepairerPriceText.text = brirarioRepairer3PriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		} 
		else if (hasPurchasedBrirario4 == false) {
			brirarioRepairerTitleText.text = "UPGRADE L.A.U.R.I ";
			brirarioRepairerTitleText.fontSize = 28;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 55% after every crush";
			if (brirarioRepairer4PriceFloat > 0.1f) {				
				brirarioRepairerPriceText.text = brirarioRepairer4PriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		} 
		else if (hasPurchasedBrirario5 == false) {
			brirarioRepairerTitleText.text = "UPGRADE L.A.U.R.I ";
			brirarioRepairerTitleText.fontSize = 28;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 65% after every crush";
			if (brirarioRepairer5PriceFloat > 0.1f) {				
				brirarioRepairerPriceText.text = brirarioRepairer5PriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		} 
		else if (hasPurchasedBrirario6 == false) {
			brirarioRepairerTitleText.text = "UPGRADE L.A.U.R.I ";
			brirarioRepairerTitleText.fontSize = 28;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 75% after every crush";
			if (brirarioRepairer6PriceFloat > 0.1f) {				
				brirarioRepairerPriceText.text = brirarioRepairer6PriceFloat + string.Empty;
			} else {
				brirarioRepairerPriceText.text = "N/A";
			}
		}
		else {
			// Reached only when all six purchase flags are true, and then the price text becomes
			// "MAX".
			brirarioRepairerTitleText.text = "L.A.U.R.I (MAX)";
			brirarioRepairerTitleText.fontSize = 30;
			brirarioRepairerDescriptionText.text = "Repairs your gear by 75% after every crush";
			brirarioRepairerPriceText.text = "MAX";
		}

		// The checkmark follows only the sixth flag, so it shows only when the chain above reached
		// its final branch.
		if (hasPurchasedBrirario6 == true) {
			hasPurchasedBrirarioCheckmark.SetActive (true);
		} else {
			hasPurchasedBrirarioCheckmark.SetActive (false);
		}
		//item slot
		if (itemSlot4inAppPurchasePrice > 0.1f) {
			// Slot prices follow the same 0.1 threshold as the other prices.
			storePage4thSlotPriceText.text = itemSlot4inAppPurchasePrice + string.Empty;
		} else {
			storePage4thSlotPriceText.text = "N/A";
		}
		if (itemSlot5inAppPurchasePrice > 0.1f) {
			storePage5thSlotPriceText.text = itemSlot5inAppPurchasePrice + string.Empty;
		} else {
			storePage5thSlotPriceText.text = "N/A";
		}
		if (hasPurchasedItemSlot4 == true) {
			// Until the 4th slot is bought its holder is shown and the 5th is hidden. After that
			// the two swap, so the 5th slot is offered only once the 4th is owned.
			storeIapPage4thSlotHolder.SetActive (false);
			storeIapPage5thSlotHolder.SetActive (true);
		} else {
			storeIapPage4thSlotHolder.SetActive (true);
			storeIapPage5thSlotHolder.SetActive (false);
		}
		if (hasPurchasedItemSlot5 == true) {
			// The 5th-slot purchased marker follows hasPurchasedItemSlot5 alone.
			hasPurchased5thItemSlot.SetActive (true);
		} else {
			hasPurchased5thItemSlot.SetActive (false);
		}
	}
}
