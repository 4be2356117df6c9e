/*
 * Drives the daily report screen, the store's confirm-purchase flow, the pop-up message and the
 * rewarded-ad offer windows for the shared GameManager. The report view methods each activate one
 * page, mark one of five tab images as selected and reset the side pipe animator, with most views
 * locked until completedTutorial is set. A store button calls ClickPurchaseItemButton, which
 * either selects an owned camera or fills and opens the confirm window through
 * OpenStoreConfirmPurchaseWindow and stores a numeric code in currentItemIdSelectedForPurchase;
 * ConfirmPurchase later reads that code to charge money or diamonds. SaveMoney writes the
 * currencies and item counts to PlayerPrefs and, after the tutorial, logs how they changed since
 * the last save. Missing diamonds route to OfferAdForDiamonds, whose window decides between
 * diamond and chest ads by which offer image is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
public partial class GameManager : MonoBehaviour {


    /// <summary>
    /// Shows report page 1 and selects tab 1; before the tutorial is complete it only shows a
    /// pop-up, although the click sound still plays.
    /// </summary>
    public void ReportStatView(){
		
        SoundManager.soundInstance.ClickSoundFunction ();

        // DailyReportViewsVisual(true) runs only when page 1 is not already active in the
        // hierarchy, so repeated clicks on this tab do not call it again.
        if(!dailyReportPage1.activeInHierarchy){
            DailyReportViewsVisual(true);//just to hide the cursor on mobile
        }

		// This tutorial guard is shared by the stat, item and progress views; only the comments
		// and sponsor views skip it.
		if (completedTutorial){

			// The streak holder is shown on every tab except the comments tab, and only while
			// sponsoredCrush is false; it is never hidden here when sponsoredCrush is true.
			if (!sponsoredCrush){
				dailyReportItemStreakHolder.SetActive (true);
			}

            dailyReportTitleText.text = "DAILY REPORT";

                // The stat and comments views pass 0 here, while the sponsor, item and progress
                // views pass 1.
                gameInstance.SwitchCurrencyFunction(0, false);

			dailyReportPage2.SetActive (false);
			dailyReportPage3.SetActive (false);
			dailyReportPage4.SetActive (false);
            dailyReportItemTab.SetActive(false);
			dailyReportPage1.SetActive (true);

            // Every view except progress resets the side pipe to State 0; only ReportProgressView
            // sets State 1.
            dailyReportSidePipe.SetInteger("State", 0);
            reportTab1image.sprite = selectedTab;
            reportTab2image.sprite = unSelectedTab;
            reportTab3image.sprite = unSelectedTab;
        reportTab4image.sprite = unSelectedTab;
        reportTab5image.sprite = unSelectedTab;
		} else {
			ShowPopUpMessage ("RATE ALL THE COMMENTS");
		}

	}


	/// <summary>
	/// Has no completedTutorial guard, so it is the report tab that opens during the tutorial; it
	/// shows page 2 and selects tab 2.
	/// </summary>
	public void ReportCommentsView(){
        dailyReportTitleText.text = "TOP COMMENTS";

        SoundManager.soundInstance.ClickSoundFunction ();

            gameInstance.SwitchCurrencyFunction(0, false);

        // Hidden here regardless of sponsoredCrush, while the other tabs re-show it when they
        // open.
        dailyReportItemStreakHolder.SetActive(false);

        // At tutorial phase 12, opening this tab hides the guide hand and advances the tutorial
        // one phase, so that phase advances only through this click.
        if (tutorialPhaseInt == 12)
        {
            reportTutorialHand1.SetActive(false);
			NextTutorialPhase();
        }
        dailyReportPage2.SetActive (true);
		dailyReportPage1.SetActive (false);
		dailyReportPage3.SetActive (false);
		dailyReportPage4.SetActive (false);
        dailyReportItemTab.SetActive(false);
        reportTab1image.sprite = unSelectedTab;
        reportTab2image.sprite = selectedTab;
        reportTab3image.sprite = unSelectedTab;
        reportTab4image.sprite = unSelectedTab;
        reportTab5image.sprite = unSelectedTab;
        dailyReportSidePipe.SetInteger("State", 0);

    }//end comments view



    /// <summary>
    /// Shows page 3 under tab 5 (not tab 3), records in PlayerPrefs that the sponsor page has been
    /// opened and hides its guide hand, and fills in the reward labels.
    /// </summary>
    public void ReportSponsorView(){
        // The key is set to 1 on every visit; nothing in this file reads it back.
        PlayerPrefs.SetInt("ClickedSponsorPage", 1);
        sponsorPageGuideHand.SetActive(false);
        dailyReportTitleText.text =  "COLLABORATION";

        if(!sponsoredCrush){
            dailyReportItemStreakHolder.SetActive(true);
        }

        SoundManager.soundInstance.ClickSoundFunction ();

        dailyReportPage2.SetActive(false);
		dailyReportPage1.SetActive (false);
        dailyReportPage3.SetActive(true);
        dailyReportPage4.SetActive(false);
        dailyReportItemTab.SetActive(false);

        // The empty-string concatenation turns the int into text; with Mail.currentReward at 50
        // the labels read "50" and "100".
        sponsorPageReward.text = "" + Mail.currentReward;
        sponsorPageDoubled.text = "" + (Mail.currentReward * 2);

        reportTab1image.sprite = unSelectedTab;
        reportTab2image.sprite = unSelectedTab;
        reportTab3image.sprite = unSelectedTab;
        reportTab4image.sprite = unSelectedTab;
        reportTab5image.sprite = selectedTab;
        gameInstance.SwitchCurrencyFunction(1, false);
        dailyReportSidePipe.SetInteger("State", 0);

    }//end sponsor view


    /// <summary>
    /// Tab 3 maps to dailyReportItemTab rather than to a numbered page; after the tab is switched,
    /// OpenItemTabDailyReport fills it.
    /// </summary>
    public void ReportItemView(){
		if (completedTutorial){

            dailyReportTitleText.text = "ITEM";

            if(!sponsoredCrush){
                dailyReportItemStreakHolder.SetActive(true);
            }

            SoundManager.soundInstance.ClickSoundFunction ();

        dailyReportPage2.SetActive(false);
        dailyReportPage1.SetActive (false);
        dailyReportPage3.SetActive(false);
        dailyReportPage4.SetActive(false);
        dailyReportItemTab.SetActive(true);
        reportTab1image.sprite = unSelectedTab;
        reportTab2image.sprite = unSelectedTab;
        reportTab3image.sprite = selectedTab;
        reportTab4image.sprite = unSelectedTab;
        reportTab5image.sprite = unSelectedTab;
        gameInstance.SwitchCurrencyFunction(1, false);
        // Called only after dailyReportItemTab has been activated, so it runs while the tab is
        // already visible.
        OpenItemTabDailyReport();

		}else{
            ShowPopUpMessage("RATE ALL THE COMMENTS");
        }
        // Sits outside the tutorial check, so the side pipe is reset to 0 even when the pop-up is
        // shown instead of the tab.
        dailyReportSidePipe.SetInteger("State", 0);
    }





    /// <summary>
    /// Page 4 belongs to tab 4; this is the only view that sets the side pipe to State 1 and
    /// rebuilds the progress list each time it opens.
    /// </summary>
    public void ReportProgressView(){
		if (completedTutorial){

                dailyReportTitleText.text = "PROGRESS";

            if(!sponsoredCrush){
                dailyReportItemStreakHolder.SetActive(true);
            }

            SoundManager.soundInstance.ClickSoundFunction ();

        dailyReportPage2.SetActive (false);
		dailyReportPage1.SetActive (false);
		dailyReportPage3.SetActive (false);
        dailyReportItemTab.SetActive(false);
        dailyReportPage4.SetActive(true);
        reportTab1image.sprite = unSelectedTab;
        reportTab2image.sprite = unSelectedTab;
        reportTab3image.sprite = unSelectedTab;
        reportTab4image.sprite = selectedTab;
        reportTab5image.sprite = unSelectedTab;

		gameInstance.SwitchCurrencyFunction(1, false);
        // The progress list is rebuilt on every open rather than cached, so it reflects the
        // current state at the moment the tab is clicked.
        BuildProgressList();
        dailyReportSidePipe.SetInteger("State", 1);
		}else{
            ShowPopUpMessage("RATE ALL THE COMMENTS");
        }
    }




	/// <summary>
	/// Shows a temporary pop-up text; the font size is chosen from the message length.
	/// </summary>
	public void ShowPopUpMessage(string message){
		// The animator State doubles as a busy flag: while a pop-up is showing, State is 1 and any
		// further message is dropped, not queued.
		if (popUpAnimator.GetInteger ("State") == 0) {

			SoundManager.soundInstance.PopUpSoundFunction ();

			popUpAnimator.SetInteger ("State", 1);
			// More than 25 characters gets size 28, otherwise 35; "RATE ALL THE COMMENTS" has 21
			// characters and so uses 35.
			if (message.Length > 25) {
				popUpMessageText.fontSize = 28;
			} else {
				popUpMessageText.fontSize = 35;
			}
			popUpMessageText.text = message + "";
			// The coroutine resets State to 0 later, which both hides the pop-up and lets the next
			// message through.
			StartCoroutine (WaitFrame ());
		}
	}
		/// <summary>
		/// Waits two seconds, not one frame, before resetting the animator State to 0.
		/// </summary>
		IEnumerator WaitFrame(){
			yield return new WaitForSeconds (2f);
			popUpAnimator.SetInteger ("State", 0);
		}






	/// <summary>
	/// Persists currencies and item counts. After the tutorial it first compares money and diamonds
	/// with the values saved last time, so analytics receive the net change since the previous
	/// save.
	/// </summary>
	public void SaveMoney(){
        // Money is stored under the key "ElectricityUsed" and diamonds under "Test"; any other
        // reader or writer of these values must use the same keys.
        int lastMoney = PlayerPrefs.GetInt("ElectricityUsed");
        int lastDiamond = PlayerPrefs.GetInt("Test");
		// Before the tutorial is complete nothing is logged, yet the values are still saved below,
		// so changes made during the tutorial never reach the analytics totals.
		if (completedTutorial){
			//ANALYTICS
				if(money < lastMoney){
					int moneySpend = lastMoney - money;
					DataCollection.dataInstance.AddData (DataCollection.currencyMoneySpent, moneySpend, 0);
				}
				if(money > lastMoney){
					int moneyEarned = money - lastMoney;
					DataCollection.dataInstance.AddData (DataCollection.currencyTotalEarnedMoney, moneyEarned, 0);
				}
				if(diamonds < lastDiamond){
					int diamondsSpent = lastDiamond - diamonds;
					DataCollection.dataInstance.AddData (DataCollection.currencyDiamondsSpent, diamondsSpent, 0);
				}
				if(diamonds > lastDiamond){
					int diamondsEarned = diamonds - lastDiamond;
					DataCollection.dataInstance.AddData (DataCollection.currencyTotalEarnedDiamonds, diamondsEarned, 0);
				}

		}

        // Writing these values after the comparison makes them the baseline for the next call's
        // deltas.
        PlayerPrefs.SetInt("ElectricityUsed", money);
		PlayerPrefs.SetInt("Test", diamonds);
		PlayerPrefs.SetInt("Repairs", repairs);
		PlayerPrefs.SetInt("Freezes", freezes);
		// The treasure chest count is saved under the key "Deaths".
		PlayerPrefs.SetInt("Deaths", treasureChests);

	}//end save



	/// <summary>
	/// Entry point for store buttons. It turns an item identifier into either a selection of an
	/// owned camera or an opened confirm window plus a numeric purchase code, which ConfirmPurchase
	/// reads later.
	/// </summary>
	public void ClickPurchaseItemButton(string itemIdentifier){
		SoundManager.soundInstance.ClickSoundFunction ();
		// Before the tutorial is complete only "Cam1" gets through. Every other identifier is
		// replaced with "Empty", which matches none of the checks below, so nothing opens.
		if (!completedTutorial){
			// Example: "Cam3" shows "BUY THE FIRST CAMERA!"; "Cam7" or "Cam10" contain "Cam" but
			// are not Cam2 to Cam5, so they show "SCROLL UP!"; "Freezes1" has no "Cam" and shows
			// "GO TO THE CAMERA TAB!".
			if(itemIdentifier.Contains("Cam")){
				if(itemIdentifier != "Cam1"){
					if(itemIdentifier == "Cam2" || itemIdentifier == "Cam3" || itemIdentifier == "Cam4" || itemIdentifier == "Cam5"){
						ShowPopUpMessage("BUY THE FIRST CAMERA!");
					}else{
						ShowPopUpMessage("SCROLL UP!");
					}
					itemIdentifier = "Empty";
				}
			}else{
				ShowPopUpMessage("GO TO THE CAMERA TAB!");
				itemIdentifier = "Empty";
			}
		}
		// These checks are separate ifs rather than else-ifs; because each compares against a
		// different exact string, at most one of them matches.
		if (itemIdentifier == "Cam1"){
			// An owned camera is equipped at once with no confirm window and no cost; only an
			// unowned one goes through the purchase flow.
			if (hasCam1){//SELECT instead of purchase
				currentCamInt = 1;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				// Cameras use codes 1 to 10, freezes 201 to 203 and repairs 301 to 303;
				// ConfirmPurchase relies on exactly these values.
				currentItemIdSelectedForPurchase = 1;
			}


		}if (itemIdentifier == "Cam2"){
			if (hasCam2){//SELECT instead of purchase
				currentCamInt = 2;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 2;
			}


		}if (itemIdentifier == "Cam3"){
			if (hasCam3){//SELECT instead of purchase
				currentCamInt = 3;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 3;
			}


		}if (itemIdentifier == "Cam4"){
			if (hasCam4){//SELECT instead of purchase
				currentCamInt = 4;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 4;
			}


		}if (itemIdentifier == "Cam5"){
			if (hasCam5){//SELECT instead of purchase
				currentCamInt = 5;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 5;
			}


		}if (itemIdentifier == "Cam6"){
			if (hasCam6){//SELECT instead of purchase
				currentCamInt = 6;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 6;
			}


		}if (itemIdentifier == "Cam7"){
			if (hasCam7){//SELECT instead of purchase
				currentCamInt = 7;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 7;
			}


		}if (itemIdentifier == "Cam8"){
			if (hasCam8){//SELECT instead of purchase
				currentCamInt = 8;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 8;
			}


		}if (itemIdentifier == "Cam9"){
			if (hasCam9){//SELECT instead of purchase
				currentCamInt = 9;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 9;
			}


		}if (itemIdentifier == "Cam10"){
			if (hasCam10){//SELECT instead of purchase
				currentCamInt = 10;
				UpdateStore ();
			}else{
                OpenStoreConfirmPurchaseWindow (itemIdentifier);
				currentItemIdSelectedForPurchase = 10;
			}


		}

		// Freezes and repairs are consumables with no ownership check, so every click opens the
		// confirm window.
		if (itemIdentifier == "Freezes1"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 201;

		}
		if (itemIdentifier == "Freezes2"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 202;
		}
		if (itemIdentifier == "Freezes3"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 203;
		}

		if (itemIdentifier == "FullRepair1"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 301;
		}
		if (itemIdentifier == "FullRepair2"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 302;
		}
		if (itemIdentifier == "FullRepair3"){
            OpenStoreConfirmPurchaseWindow (itemIdentifier);
            currentItemIdSelectedForPurchase = 303;
		}



	}//end buy item



    /// <summary>
    /// Fills the shared confirm window's image, price, title and description for one item id, picks
    /// the money or diamond styling and opens the window. An id that matches nothing leaves the
    /// previous contents in place but still opens the window.
    /// </summary>
    public void OpenStoreConfirmPurchaseWindow(string itemId){
		//open confirmation window, purchase button.

        
        
        bool action = true;//open window confirmation
        // For cameras, isMoney selects the money icon with the red curtain; isSelect marks the
        // freeze and repair items, which get the diamond icon with the purple curtain. No id sets
        // both flags.
        bool isMoney = false;//this false means diamonds, this true means money
        bool isSelect = false;
        

        // Camera prices go through Collection.grandsAndMillions for formatting, while the freeze
        // and repair prices below are shown as plain numbers.
        if (itemId == "Cam1"){
            storeConfirmPurchaseWindowItemImage.sprite = cam1sprite;
            storeConfirmPurchaseWindowItemText.text = Collection.grandsAndMillions(cam1price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "CRAPPY WEBCAM";
            storeConfirmPurchaseWindowItemMessageText.text = "HORRIBLE VIDEO QUALITY BUT YOU GOTTA START SOMEWHERE";
            isMoney = true;
        }
        if (itemId == "Cam2"){
                storeConfirmPurchaseWindowItemImage.sprite = cam2sprite;
                storeConfirmPurchaseWindowItemText.text = Collection.grandsAndMillions(cam2price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "DIGITAL CAMERA";
            storeConfirmPurchaseWindowItemMessageText.text = "SLIGHTLY BETTER THAN THE CRAPPY WEBCAM YOU BOUGHT";
            isMoney = true;
        }
        if (itemId == "Cam3"){
                storeConfirmPurchaseWindowItemImage.sprite = cam3sprite;
                storeConfirmPurchaseWindowItemText.text =Collection.grandsAndMillions(cam3price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "VIDEO CAMERA";
            storeConfirmPurchaseWindowItemMessageText.text = "A VIDEO CAMERA! OH, IT'S ANTIQUE..";
            isMoney = true;
        }
        if (itemId == "Cam4"){
                storeConfirmPurchaseWindowItemImage.sprite = cam4sprite;
                storeConfirmPurchaseWindowItemText.text =Collection.grandsAndMillions(cam4price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "720p WEBCAM";
            storeConfirmPurchaseWindowItemMessageText.text = "FINALLY WE'RE GETTING SOME QUALITY!";
            isMoney = true;
        }
        if (itemId == "Cam5"){
            storeConfirmPurchaseWindowItemImage.sprite = cam5sprite;
            storeConfirmPurchaseWindowItemText.text =Collection.grandsAndMillions(cam5price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "uPHONE";
            storeConfirmPurchaseWindowItemMessageText.text = "SURPRISINGLY GOOD QUALITY, MAY BEND IN YOUR POCKET";
            isMoney = true;
        }
        if (itemId == "Cam6"){
            storeConfirmPurchaseWindowItemImage.sprite = cam6sprite;
            storeConfirmPurchaseWindowItemText.text =Collection.grandsAndMillions(cam6price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "PROFESSIONAL CAMERA";
            storeConfirmPurchaseWindowItemMessageText.text = "GREAT QUALITY";
            isMoney = true;
        }
        if (itemId == "Cam7"){
            storeConfirmPurchaseWindowItemImage.sprite = cam7sprite;
            storeConfirmPurchaseWindowItemText.text = Collection.grandsAndMillions(cam7price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "GOBRO";
            storeConfirmPurchaseWindowItemMessageText.text = "AWESOME QUALITY! YES, IT'S ONE EXPENSIVE GOBRO";
            isMoney = true;
        }
        if (itemId == "Cam8"){
            storeConfirmPurchaseWindowItemImage.sprite = cam8sprite;
            storeConfirmPurchaseWindowItemText.text =Collection.grandsAndMillions(cam8price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "XD420";
            storeConfirmPurchaseWindowItemMessageText.text = "LOW-TIER HIGH SPEED CAMERA";
            isMoney = true;
        }
        if (itemId == "Cam9"){
            storeConfirmPurchaseWindowItemImage.sprite = cam9sprite;
            storeConfirmPurchaseWindowItemText.text = Collection.grandsAndMillions(cam9price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "C1337 X";
            storeConfirmPurchaseWindowItemMessageText.text = "MEDIUM-TIER HIGH SPEED CAMERA";
            isMoney = true;
        }
        if (itemId == "Cam10"){
            storeConfirmPurchaseWindowItemImage.sprite = cam10sprite;
            storeConfirmPurchaseWindowItemText.text = Collection.grandsAndMillions(cam10price) + "";
            storeConfirmPurchaseWindowItemTitleText.text = "PHANTOM";
            storeConfirmPurchaseWindowItemMessageText.text = "HIGH-TIER HIGH SPEED CAMERA";
            isMoney = true;
        }

        // The repair and freeze titles show the quantity granted, and these match the amounts
        // ConfirmPurchase adds: 25/10/1 repairs and 15/5/1 freezes.
        if (itemId == "FullRepair1"){
            storeConfirmPurchaseWindowItemImage.sprite = fullRepair1sprite;
            storeConfirmPurchaseWindowItemText.text =fullRepair1price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "INSTANT REPAIR (25)";
            storeConfirmPurchaseWindowItemMessageText.text = "INSTANTLY REPAIRS ALL OF YOUR GEAR IN ANY STATE OF THE GAME";
            isSelect = true;
        }
        if (itemId == "FullRepair2"){
            storeConfirmPurchaseWindowItemImage.sprite = fullRepair2sprite;
            storeConfirmPurchaseWindowItemText.text =fullRepair2price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "INSTANT REPAIR (10)";
            storeConfirmPurchaseWindowItemMessageText.text = "INSTANTLY REPAIRS ALL OF YOUR GEAR IN ANY STATE OF THE GAME";
            isSelect = true;
        }
        if (itemId == "FullRepair3"){
            storeConfirmPurchaseWindowItemImage.sprite = fullRepair3sprite;
            storeConfirmPurchaseWindowItemText.text =fullRepair3price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "INSTANT REPAIR (1)";
            storeConfirmPurchaseWindowItemMessageText.text = "INSTANTLY REPAIRS ALL OF YOUR GEAR IN ANY STATE OF THE GAME";
            isSelect = true;
        }


        


        if (itemId == "Freezes1"){
            storeConfirmPurchaseWindowItemImage.sprite = buyFreeze1sprite;
            storeConfirmPurchaseWindowItemText.text = buyFreeze1price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "FREEZE (15)";
            storeConfirmPurchaseWindowItemMessageText.text = "YOUR PRESS TAKES NO DAMAGE WHILE FROZEN";
            isSelect = true;
        }
        if (itemId == "Freezes2"){
            storeConfirmPurchaseWindowItemImage.sprite = buyFreeze2sprite;
            storeConfirmPurchaseWindowItemText.text = buyFreeze2price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "FREEZE (5)";
            storeConfirmPurchaseWindowItemMessageText.text = "YOUR PRESS TAKES NO DAMAGE WHILE FROZEN";
            isSelect = true;
        }
        if (itemId == "Freezes3"){
            storeConfirmPurchaseWindowItemImage.sprite = buyFreeze3sprite;
            storeConfirmPurchaseWindowItemText.text = buyFreeze3price + "";
            storeConfirmPurchaseWindowItemTitleText.text = "FREEZE (1)";
            storeConfirmPurchaseWindowItemMessageText.text = "YOUR PRESS TAKES NO DAMAGE WHILE FROZEN";
            isSelect = true;
        }


        // If neither flag is set, the icons and curtain sprites stay as they were from the
        // previous opening.
        if (isMoney){
			//confirmation image money, Red colored window.
			confirmationMoneyImageObject.SetActive(true);
			confirmationDiamondImageObject.SetActive(false);
			confirmationCurtainImage.sprite = redCurtainSprite;
			confirmationCurtainRollImage.sprite = redCurtainRollSprite;
		}
		if (isSelect){
			confirmationDiamondImageObject.SetActive(true);
			confirmationMoneyImageObject.SetActive(false);
			confirmationCurtainImage.sprite = purpleCurtainSprite;
			confirmationCurtainRollImage.sprite = purpleCurtainRollSprite;
		}

		// action is always true here, so the sound plays and the window is activated on every
		// call.
		if (action){
			SoundManager.soundInstance.CurtainShowSoundFunction ();
            storeConfirmPurchaseWindow.SetActive(true);
		}

        // Sizes the image rect to the pixel width and height of the sprite's texture, so each item
        // is shown at its texture's own size rather than stretched to a fixed box.
        storeConfirmPurchaseWindowItemImage.rectTransform.sizeDelta = new Vector2(storeConfirmPurchaseWindowItemImage.sprite.texture.width, storeConfirmPurchaseWindowItemImage.sprite.texture.height);

	}//end open confirm item








	/// <summary>
	/// Tutorial transition after the first camera is bought: the overlay shows, and one second
	/// later the store hide trigger fires and the tutorial advances; one second after that the
	/// store object is deactivated, once its hide animation has had time to play.
	/// </summary>
	IEnumerator Transition(){//transition move-out-move-in

		tutorialOverlayAnimator.SetTrigger ("Show");
		yield return new WaitForSeconds (1f);

        storeAnim.SetTrigger ("Hide");
        NextTutorialPhase();

		yield return new WaitForSeconds (1f);
        store.SetActive(false);
	}



	/// <summary>
	/// Charges for the item whose code was stored by ClickPurchaseItemButton. Cameras cost money
	/// and show "NOT ENOUGH MONEY" when it is short; consumables cost diamonds and open the diamond
	/// ad offer when they are short.
	/// </summary>
	public void ConfirmPurchase(){
		SoundManager.soundInstance.ClickSoundFunction ();
		// Only one of the code checks below can match, because each compares against a distinct
		// value.
		int itemIndexOrder = currentItemIdSelectedForPurchase;//1 to 10 (cameras), 201-203 and 301-303 (diamond items)
		string message = "NOT ENOUGH MONEY";

        //ANALYTICS
        int moneyReal = money;
        int diamondReal = diamonds;
        // Set only on a failed diamond purchase. It keeps the confirm window open and skips
        // saving, so the player returns to it after the ad offer.
        bool needsAd = false;
        //ANALYTICS


        if (itemIndexOrder == 1){
			// A camera purchase deducts money, marks the camera owned both in memory and in
			// PlayerPrefs under "Cam1"…"Cam10", and equips it straight away.
			if(money >= cam1price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam1price;
				hasCam1 = true;
				PlayerPrefs.SetInt ("Cam1", 1);
				currentCamInt = 1;


                // During tutorial phase 3, buying the first camera hides both store guide hands
                // and starts Transition, which advances the tutorial and closes the store.
                if (tutorialPhaseInt == 3){
                    storeTutorialHand1.SetActive(false);
                    storeTutorialHand2.SetActive(false);
                    StartCoroutine(Transition());

                }
            } else {
				// A camera purchase without enough money leaves needsAd false, so after the pop-up
				// the confirm window still closes and SaveMoney and the UI refreshes still run.
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 2){
			if(money >= cam2price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam2price;
				hasCam2 = true;
				PlayerPrefs.SetInt ("Cam2", 1);
				currentCamInt = 2;
			}else{
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 3){
			if(money >= cam3price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam3price;
				hasCam3 = true;
				PlayerPrefs.SetInt ("Cam3", 1);
				currentCamInt = 3;
			}else{
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 4){
			if(money >= cam4price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam4price;
				hasCam4 = true;
				PlayerPrefs.SetInt ("Cam4", 1);
				currentCamInt = 4;
			}else{
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 5){
			if(money >= cam5price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam5price;
				hasCam5 = true;
				PlayerPrefs.SetInt ("Cam5", 1);
				currentCamInt = 5;
			}else{
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 6){
			if(money >= cam6price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam6price;
				hasCam6 = true;
				PlayerPrefs.SetInt ("Cam6", 1);
				currentCamInt = 6;
			}else{
				ShowPopUpMessage(message);
			}
		}

		if (itemIndexOrder == 7){
			if(money >= cam7price){
				SoundManager.soundInstance.PurchaseSoundFunction ();
				money -= cam7price;
				hasCam7 = true;
				PlayerPrefs.SetInt ("Cam7", 1);
				currentCamInt = 7;
			}else{
				ShowPopUpMessage(message);
			}
		}


        if (itemIndexOrder == 8){
            if(money >= cam8price){
                SoundManager.soundInstance.PurchaseSoundFunction ();
                money -= cam8price;
                hasCam8 = true;
                PlayerPrefs.SetInt ("Cam8", 1);
                currentCamInt = 8;
            }else{
                ShowPopUpMessage(message);
            }
        }


        if (itemIndexOrder == 9){
            if(money >= cam9price){
                SoundManager.soundInstance.PurchaseSoundFunction ();
                money -= cam9price;
                hasCam9 = true;
                PlayerPrefs.SetInt ("Cam9", 1);
                currentCamInt = 9;
            }else{
                ShowPopUpMessage(message);
            }
        }


        if (itemIndexOrder == 10){
            if(money >= cam10price){
                SoundManager.soundInstance.PurchaseSoundFunction ();
                money -= cam10price;
                hasCam10 = true;
                PlayerPrefs.SetInt ("Cam10", 1);
                currentCamInt = 10;
            }else{
                ShowPopUpMessage(message);
            }
        }



        // Each consumable purchase adds its quantity, logs that quantity to analytics, and only
        // then deducts the diamond price.
        if (itemIndexOrder == 201){
            if (diamonds >= buyFreeze1price){
                freezes += 15;
                DataCollection.dataInstance.AddData (DataCollection.extrasFreezesBought, 15, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= buyFreeze1price;
            }else{
                // Not enough diamonds opens the diamond ad offer on top of the still-open confirm
                // window.
                OfferAdForDiamonds();
                needsAd = true;
            }
        }
        if (itemIndexOrder == 202){
            if (diamonds >= buyFreeze2price){
                freezes += 5;
                DataCollection.dataInstance.AddData (DataCollection.extrasFreezesBought, 5, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= buyFreeze2price;
            }else{
                OfferAdForDiamonds();
                needsAd = true;
            }
        }
        if (itemIndexOrder == 203){
            if (diamonds >= buyFreeze3price){
                freezes += 1;
                DataCollection.dataInstance.AddData (DataCollection.extrasFreezesBought, 1, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= buyFreeze3price;
            }else{
                OfferAdForDiamonds();
                needsAd = true;
            }
        }


        if (itemIndexOrder == 301){
            if (diamonds >= fullRepair1price){
                repairs += 25;
                DataCollection.dataInstance.AddData (DataCollection.extrasRepairsBought, 25, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= fullRepair1price;
            }else{
                OfferAdForDiamonds();
                needsAd = true;
            }
        }
        if (itemIndexOrder == 302){
            if (diamonds >= fullRepair2price){
                repairs += 10;
                DataCollection.dataInstance.AddData (DataCollection.extrasRepairsBought, 10, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= fullRepair2price;
            }else{
                OfferAdForDiamonds();
                needsAd = true;
            }
        }
        if (itemIndexOrder == 303){
            if (diamonds >= fullRepair3price){
                repairs += 1;
                DataCollection.dataInstance.AddData (DataCollection.extrasRepairsBought, 1, 0);
                SoundManager.soundInstance.PurchaseSoundFunction ();
                diamonds -= fullRepair3price;
            }else{
                OfferAdForDiamonds();
                needsAd = true;
            }
        }



        // Runs on every path except a failed diamond purchase: it closes the confirm window with
        // its animation and then saves and refreshes.
        if(!needsAd){
            storeConfirmPurchaseWindowAnim.SetInteger ("State", 1);
        StartCoroutine(CloseConfirmPurchaseWithDelay());

        //ANALYTICS
        int moneyAfterBuy = money;
        int diamondsAfterBuy = diamonds;
        // Example: with money 1000 and cam2price 600 the purchase leaves 400, so 600 is passed as
        // -600 to the visual money counter; a failed purchase leaves the values equal and skips
        // this.
        if(moneyAfterBuy < moneyReal){
            ChangeTopBarItemsToSelectedState(0);
            int moneyUsed = moneyReal - moneyAfterBuy;
            Collection.collectionInstance.AddMoneyVisually(-moneyUsed);
        }
        if(diamondsAfterBuy < diamondReal){
            ChangeTopBarItemsToSelectedState(0);
            int diamondsUsed = diamondReal - diamondsAfterBuy;
            Collection.collectionInstance.AddDiamondsVisually(-diamondsUsed);
        }
        //ANALYTICS


        SaveMoney();
        // The saved values and the store, repair and freeze texts are refreshed only after the
        // currency change is final, so the display matches what SaveMoney just stored.
        UpdateStore();
        UpdateRepairsText();
        UpdateFreezesText();
        }

	}//end confirm purchase




	/// <summary>
	/// The close button sets the animator State to 1 and deactivates the window after half a
	/// second, the same path ConfirmPurchase uses.
	/// </summary>
	public void CloseConfirmPurchaseClick(){
		SoundManager.soundInstance.CurtainHideSoundFunction ();
		storeConfirmPurchaseWindowAnim.SetInteger ("State", 1);
		StartCoroutine (CloseConfirmPurchaseWithDelay ());
	}
	/// <summary>
	/// The window is deactivated only if State is still 1 after the half second, so a change of
	/// State in the meantime keeps the window visible.
	/// </summary>
	IEnumerator CloseConfirmPurchaseWithDelay(){
		yield return new WaitForSeconds (0.5f);
		if(storeConfirmPurchaseWindowAnim.GetInteger ("State") == 1){
			storeConfirmPurchaseWindow.SetActive(false);
		}
	}

	/// <summary>
	/// Deactivates the choose-item window, waits until the end of the frame and then opens it again
	/// through ShowChooseItem, so it is rebuilt as a fresh activation.
	/// </summary>
	IEnumerator reOpenChooseItems(bool onlyNew){
		chooseItemWindow.SetActive(false);
		yield return new WaitForEndOfFrame();
		ShowChooseItem(false, onlyNew);
	}


	/// <summary>
	/// Continuing costs a flat 3 diamonds; with too few, the diamond ad offer opens instead and
	/// ContinueCrush is not called.
	/// </summary>
	public void PayDiamondsForContinueCrush(){
		SoundManager.soundInstance.ClickSoundFunction ();

		// Example: with 5 diamonds, 3 are taken, leaving 2, which SaveMoney stores before the
		// counter animates -3 and the crush continues.
		if (diamonds >= 3) {
			diamonds -= 3;
			SaveMoney ();
			Collection.collectionInstance.AddDiamondsVisually (-3);
			ContinueCrush ();
		} else {
			OfferAdForDiamonds ();
		}


	}

	/// <summary>
	/// Button wrapper that blocks the diamond offer until the tutorial is complete; the direct
	/// OfferAdForDiamonds calls elsewhere in this file do not check this.
	/// </summary>
	public void ClickOfferAdForDiamonds(){
		SoundManager.soundInstance.ClickSoundFunction ();
		if (completedTutorial) {
			OfferAdForDiamonds ();
		} else {
			ShowPopUpMessage ("NOT YET AVAILABLE");
		}
	}

	/// <summary>
	/// Opens the shared offer window set up for a reward of 10 diamonds; ConfirmPurchase and
	/// PayDiamondsForContinueCrush call it when diamonds are short.
	/// </summary>
	public void OfferAdForDiamonds(){
                //show diamonds pop up
       SoundManager.soundInstance.CurtainShowSoundFunction();
       // State 0 is the open state, and CloseDiamondWindow relies on it to allow closing.
       diamondWindowAnim.SetInteger ("State", 0);
       diamondWindow.SetActive(true);
       // The ad source is set before the window opens so analytics can tell which offer led to the
       // ad.
       DataCollection.dataInstance.ChangeAdSource("Diamonds");

       offerAdDesText.text = "10 RARE DIAMONDS";
       offerAdPrizeAmountText.text = "10";
       // Showing only the diamond image is what later tells WathAnAdFromTheOffer to play the
       // diamond ad rather than the chest ad.
       offerDiamondsImage.SetActive(true);
       offerChestImage.SetActive(false);

	}

	/// <summary>
	/// Reuses the same window for a one-chest reward and shows only the chest image; before the
	/// tutorial is complete it shows a pop-up instead.
	/// </summary>
	public void OfferAdForChests(){
      if(completedTutorial){
        SoundManager.soundInstance.CurtainShowSoundFunction();
        diamondWindowAnim.SetInteger ("State", 0);
        diamondWindow.SetActive(true);
        DataCollection.dataInstance.ChangeAdSource("Chest");

        offerAdDesText.text = "1 TREASURE CHEST";
        offerAdPrizeAmountText.text = "1";
        offerDiamondsImage.SetActive(false);
        offerChestImage.SetActive(true);

      }else{
        ShowPopUpMessage("GO TO THE CAMERA TAB");
      }
	}


    //from button inside pop UP window
    public void WathAnAdFromTheOffer(){
        // The reward type is read from which offer image is active, so the two offer methods must
        // keep showing exactly one of the two images.
        if(offerDiamondsImage.activeInHierarchy){
            WatchAdForDiamonds();
        }else{
             WatchAdForChest();
        }
    }




	/// <summary>
	/// Closing is allowed only while State is 0, so a second click during the closing animation
	/// does not start another coroutine.
	/// </summary>
	public void CloseDiamondWindow(){
        if(diamondWindowAnim.GetInteger ("State") == 0){
            StartCoroutine (CloseDiamondWindowWithDelay ());
        }
	}

	/// <summary>
	/// Sets State to 1 before the wait; that is the value the guard above checks.
	/// </summary>
	IEnumerator CloseDiamondWindowWithDelay(){
        diamondWindowAnim.SetInteger ("State", 1);
		SoundManager.soundInstance.CurtainHideSoundFunction ();
		yield return new WaitForSeconds(0.5f);
			diamondWindow.SetActive (false);

	}



    //button from pop up window
    public void WatchAdForChest(){
		// The reward itself is not granted here; it depends on the outcome of the ad started next.
		SoundManager.soundInstance.ClickSoundFunction ();
		ShowRewardedAdForChest ();//if it succeeds, the successful case will occur.

	}
	public void WatchAdForDiamonds(){
        SoundManager.soundInstance.ClickSoundFunction();
        ShowRewardedAdForDiamonds ();//if it succeeds, the successful case will occur.
	}





	/// <summary>
	/// The click sound is optional so this can also be called from code without a button press; the
	/// switch sound always plays.
	/// </summary>
	public void CloseYouGotChest(bool clickSound){
        if(clickSound){
            SoundManager.soundInstance.ClickSoundFunction ();
        }
        SoundManager.soundInstance.SwitchSoundFunction();
		youGotChestAnimator.SetInteger ("State", 1);
		StartCoroutine (closeYouGotChestWithDelay ());
	}
	/// <summary>
	/// Deactivates the holder half a second after State 1 is set, with no check that State is still
	/// 1.
	/// </summary>
	IEnumerator closeYouGotChestWithDelay(){
		yield return new WaitForSeconds (0.5f);
			youGotChestHolder.SetActive (false);
	}



	/// <summary>
	/// Hides the button that opened the window, and CloseCantGetAds does not show it again, so the
	/// window can be opened only once.
	/// </summary>
	public void OpenCantGetAds(){
		cantGetAdsButton.SetActive (false);
		cantGetAdsWindow.SetActive (true);
	}
	public void CloseCantGetAds(){
		cantGetAdsWindow.SetActive (false);
	}


}//end of class
