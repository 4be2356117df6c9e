using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;


public partial class GameManager : MonoBehaviour
{
	public void ClickCloseReport(){
		if(Comments.commentsRatedThisRound<3){
			if(DataCollection.GetIntegerData(DataCollection.commentsCurrentStreak)>0){
				SoundManager.soundInstance.ClickSoundFunction();
				SoundManager.soundInstance.PopUpSoundFunction();
				areYouSureYouWantToCloseDailyReportObject.SetActive(true);
				if(dailyReportPage2.activeInHierarchy){
					if(Comments.commentsRatedThisRound==0){
						areYouSureYouWantToCloseDailyReportMessageText.text = "IGNORING THE COMMENTS WILL RESET YOUR STREAK!";
					}else{
						areYouSureYouWantToCloseDailyReportMessageText.text = "IGNORING THE COMMENTS WILL RESET YOUR STREAK!";
					}
					
				}else{
					if(Comments.commentsRatedThisRound==0){
						areYouSureYouWantToCloseDailyReportMessageText.text = "IGNORING THE COMMENTS WILL RESET YOUR STREAK!";
					}else{
						areYouSureYouWantToCloseDailyReportMessageText.text = "IGNORING THE COMMENTS WILL RESET YOUR STREAK!";
					}
					
				}
				areYouSureYouWantToCloseDailyReportStreakAmountText.text = DataCollection.GetIntegerData(DataCollection.commentsCurrentStreak)+"";
			}else{
				CloseReport();
			}
		}else{
			CloseReport();
		}
	}
	public void CloseAreYouSureDailyReportClosing(){
		if(areYouSureYouWantToCloseDailyReportObject.activeInHierarchy){
			SoundManager.soundInstance.ClickSoundFunction();
		}
		areYouSureYouWantToCloseDailyReportObject.SetActive(false);
	}
	public void CloseReport(){
		if(Comments.commentsRatedThisRound<3){
			if(DataCollection.GetIntegerData(DataCollection.commentsCurrentStreak)>0){
				SoundManager.soundInstance.StreakLoseSoundFunction();
			}
			DataCollection.dataInstance.ResetData(DataCollection.commentsCurrentStreak);
		}
		CloseAreYouSureDailyReportClosing();
		dailyReportTrend1.SetActive(false);
		dailyReportTrend2.SetActive(false);
		dailyReportTrend3.SetActive(false);
		dailyReportTrend4.SetActive(false);
		dailyReportTrend5.SetActive(false);
		viewsAfter1trend = 0;
		viewsAfter2trend = 0;
		viewsAfter3trend = 0;
		viewsAfter4trend = 0;
		viewsAfter5trend = 0;
		subsBeforeReaction = 0;
		subsAfterReaction1 = 0;
		dailyReportReaction1.SetActive(false);
		dailyReportStartReaction1.SetActive(false);
		dailyReportSlowMotion.SetActive(false);
		PlayButtonColors();
		SoundManager.soundInstance.ClickSoundFunction();
		gameInstance.SwitchCurrencyFunction(0,false);
		Collection.collectionInstance.FullRepairWholeAnimFunction(1);
		Mail.mailInstance.HideShowIncomingMail(0);
		wallDarkenerSpotlight.SetInteger("State",0);
		wallDarkener.SetInteger("State",0);
		SoundManager.soundInstance.NextDaySoundFunction();

		if(sponsoredCrush && !claimedSponsorReward){
			Mail.mailInstance.AddReward(false);
		}

		UpdateDay();
		Comments.commentInstance.OpenCommentSectionStuff();

		crushing = false;
		SetPressingSpeedToDefault();
		if(tutorialPhaseInt>100){
			allButtons.SetActive(true);
		}else{
			NextTutorialPhase();
		}
		dailyReport.SetActive(false);
		closeDailyReport.SetActive(false);
		cameraHolderAnim.SetInteger("State", 0);

		if(rewardString.Length>0){
			RevealRewardScreen();
		}else{
			Mail.mailInstance.HandeMailAfterDay();
		}

		InformPlayerAboutNewItems();
		ShitToDoAfterEnteringMenuFromAnyGame();
	}
	public void InformPlayerAboutNewItems(){
		List<GameObject> newItemsObjects = new List<GameObject>();
		foreach(GameObject g in colXobjects){
			if(PlayerPrefs.GetString("DiscoverySave")[allObjects.IndexOf(g)]=='0'){
				if(g.GetComponent<ItemUnlockRequirement>()!=null){
					if(g.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked()){
						WriteDiscoveryString(false,1,g);
						newItemsObjects.Add(g);
					}
				}
			}
		}
		if(newItemsObjects.Count>0){
			foreach (Transform child in discoveryScrollList.transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach(GameObject g in newItemsObjects){
				GameObject newL_Item = Instantiate(discoveryItemSlotPrefab) as GameObject;
				newL_Item.transform.SetParent(discoveryScrollList.transform);
				Image l_itemImage = newL_Item.transform.GetChild(1).GetComponent<Image>();
				l_itemImage.sprite = g.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
				l_itemImage.rectTransform.sizeDelta = new Vector2(l_itemImage.sprite.texture.width,l_itemImage.sprite.texture.height);
				if(l_itemImage.rectTransform.sizeDelta.y>120f){
					float oldSizeY = l_itemImage.rectTransform.sizeDelta.y;
					float oldSizeX = l_itemImage.rectTransform.sizeDelta.x;
					float newSizeY = 120f;  
					float newSizeX = oldSizeX*(newSizeY/oldSizeY);
					l_itemImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
				}
				Text l_itemText = newL_Item.transform.GetChild(2).GetComponent<Text>();
				if(g.GetComponent<ItemUnlockRequirement>().requirementAmount>0){
					l_itemText.text = Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().requirementAmount)+"/"+Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().requirementAmount);
				}else{
					l_itemText.text = "???";
				}
				Image l_requirementImage = newL_Item.transform.GetChild(3).GetComponent<Image>();
				l_requirementImage.sprite = g.GetComponent<ItemUnlockRequirement>().requirementImage;
				l_requirementImage.rectTransform.sizeDelta = new Vector2(l_requirementImage.sprite.texture.width,l_requirementImage.sprite.texture.height);
				if(l_requirementImage.rectTransform.sizeDelta.y>93f){
					float oldSizeY = l_requirementImage.rectTransform.sizeDelta.y;
					float oldSizeX = l_requirementImage.rectTransform.sizeDelta.x;
					float newSizeY = 93f;
					float newSizeX = oldSizeX*(newSizeY/oldSizeY);
					l_requirementImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
				}
				if(l_requirementImage.rectTransform.sizeDelta.x>93f){
					float oldSizeY = l_requirementImage.rectTransform.sizeDelta.y;
					float oldSizeX = l_requirementImage.rectTransform.sizeDelta.x;
					float newSizeX = 93f;
					float newSizeY = oldSizeY*(newSizeX/oldSizeX);
					l_requirementImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
				}
				
				newL_Item.transform.localScale = new Vector3(1f,1f,1f);
			}
			if(newItemsObjects.Count==1){
				discoveryScreenTopBarTitleText.text = "ITEM UNLOCKED";
				discoveryScreenMessageText.text = "YOU CAN NOW RECEIVE THIS ITEM AS A COLLABORATION";
			}else{
				discoveryScreenTopBarTitleText.text = "ITEMS UNLOCKED";
				discoveryScreenMessageText.text = "YOU CAN NOW RECEIVE THESE ITEMS AS COLLABORATIONS";
			}
			collectionXnewObject.SetActive(true);
			discoveryScreen.SetActive(true);
			collectionNewObject.SetActive(true);
		}
	}

	public void CloseDiscoveryScreen(){
		SoundManager.soundInstance.ClickSoundFunction();
		discoveryScreen.SetActive(false);
		SoundManager.soundInstance.PurchaseSoundFunction();
		PlayConfettiParticles();
	}
	public void BuildProgressList(){
		foreach (Transform child in progressScrollList.transform) {
			GameObject.Destroy(child.gameObject);
		}

		List<GameObject> l_objectsForProgressScroll = new List<GameObject>();
		foreach(GameObject g in colXobjects){
			if(g.GetComponent<ItemUnlockRequirement>()!=null){
				if(!g.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked()){
					if(g.GetComponent<ItemUnlockRequirement>().progressed){
						l_objectsForProgressScroll.Add(g);
					}
				}else{
					if(g.GetComponent<ItemUnlockRequirement>().progressed){
						if(PlayerPrefs.GetString("DiscoverySave")[allObjects.IndexOf(g)]=='0'){
							l_objectsForProgressScroll.Add(g);
						}
					}
				}
			}
		}
		foreach(GameObject g in visualOnlyObjects){
			if(g.GetComponent<ItemUnlockRequirement>()!=null){
				if(!g.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked()){
					if(g.GetComponent<ItemUnlockRequirement>().progressed){
						l_objectsForProgressScroll.Add(g);
					}
				}
			}
		}
		foreach(GameObject g in l_objectsForProgressScroll){
			GameObject newL_Item = Instantiate(progressItemSlotPrefab) as GameObject;
			newL_Item.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(ClickRequirement);
			newL_Item.transform.SetParent(progressScrollList.transform);
			Image l_itemImage = newL_Item.transform.GetChild(1).GetComponent<Image>();
			l_itemImage.sprite = g.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
			l_itemImage.rectTransform.sizeDelta = new Vector2(l_itemImage.sprite.texture.width,l_itemImage.sprite.texture.height);
			if (g.GetComponent<ItemUnlockRequirement>() != null) {
				if (g.GetComponent<ItemUnlockRequirement>().visualItemShowColor) {
					l_itemImage.color = crushedItemColor;
				}
			}
			if(l_itemImage.rectTransform.sizeDelta.y > 90f){
				float oldSizeY = l_itemImage.rectTransform.sizeDelta.y;
				float oldSizeX = l_itemImage.rectTransform.sizeDelta.x;
				float newSizeY = 90f;
				float newSizeX = oldSizeX*(newSizeY/oldSizeY);
				l_itemImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
			}
			if(l_itemImage.rectTransform.sizeDelta.x>90f){
				float oldSizeY = l_itemImage.rectTransform.sizeDelta.y;
				float oldSizeX = l_itemImage.rectTransform.sizeDelta.x;
				float newSizeX = 90f;
				float newSizeY = oldSizeY*(newSizeX/oldSizeX);
				l_itemImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
			}
			
			Text l_itemProgressText = newL_Item.transform.GetChild(2).GetComponent<Text>();
			if(g.GetComponent<ItemUnlockRequirement>().requirementAmount>0){
				l_itemProgressText.text = Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().progress)+"/"+Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().requirementAmount);
			}else{
				l_itemProgressText.text = "???";
			}
			Image l_requirementImage = newL_Item.transform.GetChild(3).GetComponent<Image>();
			l_requirementImage.sprite = g.GetComponent<ItemUnlockRequirement>().requirementImage;
			l_requirementImage.rectTransform.sizeDelta = new Vector2(l_requirementImage.sprite.texture.width,l_requirementImage.sprite.texture.height);
			if(l_requirementImage.rectTransform.sizeDelta.y>93f){
				float oldSizeY = l_requirementImage.rectTransform.sizeDelta.y;
				float oldSizeX = l_requirementImage.rectTransform.sizeDelta.x;
				float newSizeY = 93f;
				float newSizeX = oldSizeX*(newSizeY/oldSizeY);
				l_requirementImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
			}
			if(l_requirementImage.rectTransform.sizeDelta.x>93f){
				float oldSizeY = l_requirementImage.rectTransform.sizeDelta.y;
				float oldSizeX = l_requirementImage.rectTransform.sizeDelta.x;
				float newSizeX = 93f;
				float newSizeY = oldSizeY*(newSizeX/oldSizeX);
				l_requirementImage.rectTransform.sizeDelta = new Vector2(newSizeX,newSizeY);
			}

			Image l_progressbar = newL_Item.transform.GetChild(4).GetChild(0).GetComponent<Image>();
			Image l_progressbarFill = newL_Item.transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Image>();
			Image l_progressbarOldProgress = newL_Item.transform.GetChild(4).GetChild(1).GetComponent<Image>();
			float newProgress = ((float)g.GetComponent<ItemUnlockRequirement>().progress/g.GetComponent<ItemUnlockRequirement>().requirementAmount);
			if(newProgress >= 1f){
				newProgress = 1f;
				l_itemProgressText.text = Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().requirementAmount)+"/"+Collection.grandsAndMillions(g.GetComponent<ItemUnlockRequirement>().requirementAmount);
				newL_Item.transform.GetChild(0).GetComponent<Image>().color = greenColor;
			}else{
				newL_Item.transform.GetChild(0).GetComponent<Image>().color = whiteColor;
			}
			float oldProgress = g.GetComponent<ItemUnlockRequirement>().oldProgress/g.GetComponent<ItemUnlockRequirement>().requirementAmount;
			
			l_progressbar.rectTransform.localScale = new Vector3(newProgress,1f,1f);
			l_progressbarOldProgress.rectTransform.localScale = new Vector3(oldProgress,1f,1f);
			if(newProgress == 0){
				l_progressbarOldProgress.rectTransform.localScale = new Vector3(0f,1f,1f);
			}

			if(l_progressbar.rectTransform.localScale.x>1f){
				l_progressbar.rectTransform.localScale = new Vector3(1f,1f,1f);
			}
			if(l_progressbarOldProgress.rectTransform.localScale.x>1f){
				l_progressbarOldProgress.rectTransform.localScale = new Vector3(1f,1f,1f);
			}

			if(newProgress>=0.75f){
				l_progressbarFill.sprite = greenFill;
				l_progressbarOldProgress.sprite = greenFill;
			}else if(newProgress>=0.5f){
				l_progressbarFill.sprite = yellowFill;
				l_progressbarOldProgress.sprite = yellowFill;
			}else if(newProgress>=0.25f){
				l_progressbarFill.sprite = orangeFill;
				l_progressbarOldProgress.sprite = orangeFill;
			}else if(newProgress>=0f){
				l_progressbarFill.sprite = redFill;
				l_progressbarOldProgress.sprite = redFill;
			}

			newL_Item.name = newProgress+"";
			newL_Item.transform.localScale = new Vector3(1f,1f,1f);
		}
		List<float> l_completionList = new List<float>();
		foreach(Transform g in progressScrollList.transform){
			float l_tempF = 0f;
			float.TryParse((g.name+""), out l_tempF);
			l_tempF = 1f-l_tempF;
			l_completionList.Add(l_tempF);
			l_completionList.Sort();
			g.SetSiblingIndex(l_completionList.IndexOf(l_tempF));
		}
	}

	public void ClickCollectionLocked(){
		SoundManager.soundInstance.ClickSoundFunction();
		Sprite objectSprite = itemInfoItemImage.sprite;
		GameObject tempObject = null;
		foreach(GameObject g in colXobjects){
			if(g.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite==objectSprite){  
				tempObject = g;
				break;
			}
		}
		if(tempObject!=null){
			string infoMessage = tempObject.GetComponent<ItemUnlockRequirement>().infoString;
			ShowPopUpMessage(infoMessage);
		}
	}
	public void ClickRequirement(){
		SoundManager.soundInstance.ClickSoundFunction();
		GameObject tempObject = null;
		Sprite requirementSprite = EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.GetChild(1).GetComponent<Image>().sprite;
		List<GameObject> tempObjects = new List<GameObject>();
		foreach(GameObject g in allObjects){
			tempObjects.Add(g);
		}
		foreach(GameObject g in visualOnlyObjects){
			tempObjects.Add(g);
		}
		foreach(GameObject g in tempObjects){
			if(g.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite==requirementSprite){
				tempObject = g;
				break;
			}
		}
		if(tempObject!=null){
			string infoMessage = tempObject.GetComponent<ItemUnlockRequirement>().infoString;
			ShowPopUpMessage(infoMessage);
		}
	}
	IEnumerator EndCosmeticCrushWithDelay(){
		yield return new WaitForSeconds(1f);
		ExitCosmeticCrush();
	}
	public void ExitCosmeticCrush(){
		currentObjectHolder.SetActive(false);
		ingameItems.SetTrigger("Hide");
		CloseAreYouSureDailyReportClosing();
		dailyReportTrend1.SetActive(false);
		dailyReportTrend2.SetActive(false);
		dailyReportTrend3.SetActive(false);
		dailyReportTrend4.SetActive(false);
		dailyReportTrend5.SetActive(false);
		viewsAfter1trend = 0;
		viewsAfter2trend = 0;
		viewsAfter3trend = 0;
		viewsAfter4trend = 0;
		viewsAfter5trend = 0;
		subsBeforeReaction = 0;
		subsAfterReaction1 = 0;
		dailyReportReaction1.SetActive(false);
		PlayButtonColors();
		gameInstance.SwitchCurrencyFunction(0,false);
		Collection.collectionInstance.FullRepairWholeAnimFunction(1);
		Mail.mailInstance.HideShowIncomingMail(0);
		wallDarkenerSpotlight.SetInteger("State",0);
		wallDarkener.SetInteger("State",0);
		
		
		crushing = false;
		SetPressingSpeedToDefault();
		allButtons.SetActive(true);
		cameraHolderAnim.SetInteger("State", 0);
		RevealUnlockedScreen();
	}
	public void RevealUnlockedScreen(){
		unlockString = rewardString;
		if(unlockString == "collection2"){
			unlockedScreen.SetActive(true);
			collectionNewObject.SetActive(true);
			collection2newObject.SetActive(true);
			unlockedScreenTitle.text = "ITEM SET UNLOCKED";
			unlockedScreenMessage.text = "YOU CAN NOW FIND NEW UNIQUE ITEMS!";
			unlockedScreenImage.sprite = collection2sprite;
		}
		if(unlockString == "collection3"){
			unlockedScreen.SetActive(true);
			collectionNewObject.SetActive(true);
			collection3newObject.SetActive(true);
			unlockedScreenTitle.text = "ITEM SET UNLOCKED";
			unlockedScreenMessage.text = "YOU CAN NOW FIND NEW UNIQUE ITEMS!";
			unlockedScreenImage.sprite = collection3sprite;
		}
		if(unlockString == "collection4"){
			unlockedScreen.SetActive(true);
			collectionNewObject.SetActive(true);
			collection4newObject.SetActive(true);
			unlockedScreenTitle.text = "ITEM SET UNLOCKED";
			unlockedScreenMessage.text = "YOU CAN NOW FIND NEW UNIQUE ITEMS!";
			unlockedScreenImage.sprite = collection4sprite;
		}
		if(unlockString == "collection5"){
			unlockedScreen.SetActive(true);
			collectionNewObject.SetActive(true);
			collection5newObject.SetActive(true);
			unlockedScreenTitle.text = "ITEM SET UNLOCKED";
			unlockedScreenMessage.text = "YOU CAN NOW FIND NEW UNIQUE ITEMS!";
			unlockedScreenImage.sprite = collection5sprite;
		}
		if(unlockString == "collection6"){
			unlockedScreen.SetActive(true);
			collectionNewObject.SetActive(true);
			collection6newObject.SetActive(true);
			unlockedScreenTitle.text = "ITEM SET UNLOCKED";
			unlockedScreenMessage.text = "YOU CAN NOW FIND NEW UNIQUE ITEMS!";
			unlockedScreenImage.sprite = collection6sprite;
		}
		if(unlockString == "chest"){
			PrizeScreen();
		}
		unlockedScreenImage.rectTransform.sizeDelta = new Vector2(unlockedScreenImage.sprite.texture.width,unlockedScreenImage.sprite.texture.height);
	}
	public void RateTheGame(){
		#if UNITY_ANDROID
		Application.OpenURL("market://details?id=fi.VellemexEntertainment.hydraulicpress");
		#endif
		
		rateTheAppSreen.SetActive(false);
		SoundManager.soundInstance.ClickSoundFunction();
		ShowPopUpMessage("THANK YOU!");
		DataCollection.dataInstance.AddRatedGameAnalytic();
	}
	public void ExitRateTheGame(){
		SoundManager.soundInstance.ClickSoundFunction();
		rateTheAppSreen.SetActive(false);
	}
	public void ClosePrizeScreen(){
		ableToManouverGlobal = true;
		pressObject.transform.position = new Vector3(0f,8f,0f);
		prizeScreenCurtain.SetInteger("State",1);
		SoundManager.soundInstance.CurtainHideSoundFunction();
		SoundManager.soundInstance.PurchaseSoundFunction();
		PlayConfettiParticles();
		prizeScreenFireWorks.SetActive(false);
		rewardString = string.Empty;
		prizeScreenAnimator.SetInteger("State",1);
		StartCoroutine(DisablePrizeScreenAfterDelay());
		powerChargeOnAnimator.SetInteger("State",0);
	}
	IEnumerator DisablePrizeScreenAfterDelay(){
		yield return new WaitForSeconds(1f);
		prizeScreenHolder.SetActive(false);
		if(!PlayerPrefs.HasKey("ShownRateApp")){
			PlayerPrefs.SetInt("ShownRateApp",1);
			rateTheAppSreen.SetActive(true);
			DataCollection.dataInstance.AddAskedRate();
		}
	}
	IEnumerator ActivateRequestedObjectWithDelay(GameObject g){  
		float ttime = UnityEngine.Random.Range(0.3f,1);
		ballsWaitTime += ttime;
		yield return new WaitForSeconds(ballsWaitTime);
		float randomX = UnityEngine.Random.Range(-150,150);
		g.GetComponent<RectTransform>().anchoredPosition = new Vector3(randomX,200f,0);
		g.SetActive(true);
		SoundManager.soundInstance.AddDiamondFunction();
		
	}
	public void PrizeScreen(){
		ballsWaitTime = 0f;
		
		
		DataCollection.dataInstance.AddData(DataCollection.extrasChestOpened, 1, 0);
		GooglePlayCrap.googlePlayInstance.UpdateChests();

		SoundManager.soundInstance.CurtainShowSoundFunction();
		prizeScreenFireWorks.SetActive(true);
		ChangeTopBarItemsToSelectedState(0);
		prizeScreenHolder.SetActive(true);
		int randomWinners = UnityEngine.Random.Range(4,prizeBalls.Count); 
		globalPriceBallAmount = randomWinners;
		int tempWinners = 0;
		tempWinners = randomWinners;	
		foreach(GameObject g in prizeBalls){
			g.SetActive(false);
		}
		foreach(GameObject g in prizeBalls){
			if(tempWinners>0){
				StartCoroutine(ActivateRequestedObjectWithDelay(g));
				GameObject ballPrice = g.transform.GetChild(0).gameObject;
				foreach(Transform child in ballPrice.transform.GetChild(0).transform){
					child.gameObject.SetActive(false);
				}
				ballPrice.transform.GetChild(0).GetComponent<Button>().interactable = true;
				
				ballPrice.GetComponent<BallPriceScript>().moneyReward = 0;
				ballPrice.GetComponent<BallPriceScript>().diamondReward = 0;
				ballPrice.GetComponent<BallPriceScript>().repairReward = 0;
				ballPrice.GetComponent<BallPriceScript>().freezeReward = 0;
				tempWinners-=1;
				int l_prizeType = UnityEngine.Random.Range(1,101);	
				if(l_prizeType >= 1 && l_prizeType <= 70){	//Money 70 percent chance	
					ballPrice.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);	
					int moneyReward = subscribers/1000;
					moneyReward/=5;
					if(moneyReward == 0){
						moneyReward = 1;
					}
					moneyReward += UnityEngine.Random.Range(0,7);
					if(moneyReward > 100){
						int l_temp = UnityEngine.Random.Range(1,3);
						if(l_temp == 1){
							moneyReward += UnityEngine.Random.Range(0,30);
						}else{
							moneyReward -= UnityEngine.Random.Range(20,50);
						}
					}
					if(moneyReward >= 5){
						for(int l=0;l<100;l++){
							if(moneyReward%5!=0){
								moneyReward++;
								l=0;
							}else{
								l=200;
							}
						}
					}
					if(moneyReward>500){
						moneyReward=500;
					}
					ballPrice.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = moneyReward+"";
					ballPrice.GetComponent<BallPriceScript>().moneyReward = moneyReward;
				}else if(l_prizeType >= 71 && l_prizeType <= 84){	//Diamond 14 percent chance
					ballPrice.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
					ballPrice.GetComponent<BallPriceScript>().diamondReward = 1;
				}else if(l_prizeType >=85 && l_prizeType <= 95){	//Repair 11 percent chance
					ballPrice.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					ballPrice.GetComponent<BallPriceScript>().repairReward = 1;
				}else if(l_prizeType >=96 && l_prizeType <= 110){	//Freeze 5 percent chance
					ballPrice.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
					ballPrice.GetComponent<BallPriceScript>().freezeReward = 1;
				}
			}else{
				break;
			}
		}
	}
	public void CloseUnlockedScreen(){
		CheckCollectionAccess();
		rewardString = string.Empty;
		unlockedScreen.SetActive(false);

		SoundManager.soundInstance.PurchaseSoundFunction();

		PlayConfettiParticles();
	}
	public void RevealRewardScreen(){
		rewardScreen.SetActive(true);
		cameraHolderAnim.SetInteger("State", 0);
		showChooseItemCurtainObject.SetActive(true);
		SoundManager.soundInstance.CurtainShowSoundFunction();
		chooseItemCurtainImage.sprite = whiteCurtainSprite;
		chooseItemCurtainRollImage.sprite = whiteCurtainRollSprite;
	}
	public void ClaimAfterReportReward(){
		if(rewardString == "collection2"){
			currentObjectHolder = collectionBox;
			cameraHolderAnim.SetInteger("State", 10);
			StartCrush (false,true);
		}
		if(rewardString == "collection3"){
			currentObjectHolder = collectionBox;
			cameraHolderAnim.SetInteger("State", 10);
			StartCrush (false,true);
		}
		if(rewardString == "collection4"){
			currentObjectHolder = collectionBox;
			cameraHolderAnim.SetInteger("State", 10);
			StartCrush (false,true);
		}
		if(rewardString == "collection5"){
			currentObjectHolder = collectionBox;
			cameraHolderAnim.SetInteger("State", 10);
			StartCrush (false,true);
		}
		if(rewardString == "collection6"){
			currentObjectHolder = collectionBox;
			cameraHolderAnim.SetInteger("State", 10);
			StartCrush (false,true);
		}
		rewardScreen.SetActive(false);
	}
	public void ClaimRewardAnimation(){
		sponsorPageAnimator.SetTrigger("Claim");
	}
}
