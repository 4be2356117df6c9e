/*
 * Runs the game manager's startup and its scripted first-play tutorial, and keeps per-item
 * progress strings and purchase flags in PlayerPrefs. Start checks three stored currency values,
 * then either skips the tutorial or launches it before loading the save. The tutorial is driven by
 * the counter tutorialPhaseInt. Each NextTutorialPhase call raises it by one and runs that phase's
 * UI, animation and sound changes; the calls come from overlay taps and the tutorial button
 * handlers. The three Write...String methods share one scheme: a string with one character per
 * entry of allObjects, padded when the list grows, and changed only at one item's index.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Static purchase flags, shared by every GameManager instance. ReadIapSaves sets each one from
	/// a PlayerPrefs int key spelled the same as the field.
	/// </summary>
	public static bool hasPurchasedCollection2 = false;
	public static bool hasPurchasedCollection3 = false;
	public static bool hasPurchasedCollection4 = false;
	public static bool hasPurchasedCollection5 = false;
	public static bool hasPurchasedCollection6 = false;

	public static bool hasPurchasedItemSlot4 = false;
	public static bool hasPurchasedItemSlot5 = false;

	public static bool hasPurchasedBrirario = false;
	public static bool hasPurchasedBrirario2 = false;
	public static bool hasPurchasedBrirario3 = false;
	public static bool hasPurchasedBrirario4 = false;
	public static bool hasPurchasedBrirario5 = false;
	public static bool hasPurchasedBrirario6 = false;

	public static bool hasPurchasedRenvivo = false;

	/// <summary>
	/// Thresholds for collections 2 to 6, rising from 30 to 170.
	/// </summary>
	private int limitForCollection2 = 30;
	private int limitForCollection3 = 60;
	private int limitForCollection4 = 100;
	private int limitForCollection5 = 140;
	private int limitForCollection6 = 170;

	private int amountOfItemsToBeShown = 3;
	private float crusherHead1power = 1;

	/// <summary>
	/// Camera prices for ten tiers, each higher than the one before, from 25 up to 7,500,000.
	/// </summary>
	private int cam1price = 25;
	private int cam2price = 75;
	private int cam3price = 200;
	private int cam4price = 400;
	private int cam5price = 2500;
	private int cam6price = 15000;
	private int cam7price = 75000;
	private int cam8price = 250000;
	private int cam9price = 1500000;
	private int cam10price = 7500000;

	private int fullRepair1price = 30;
	private int fullRepair2price = 15;
	private int fullRepair3price = 2;

	private int buyFreeze1price = 50;
	private int buyFreeze2price = 20;
	private int buyFreeze3price = 5;

	private float editingTime = 3f;
	private float reduceEditTimePerClick = 2f;
	private float reduceUploadTimePerClick = 3f;
	private float maxPressure = 1000f;
	private float pressureIncreaser = 300f;
	private float pressureDecreaser = 450f;
	private float multiplierBonusPerTrendPoint = 1f;
	private float powerSectionModifier = 1f;

	/// <summary>
	/// Start compares this with the stored GameVersion and only ever raises the stored value to it,
	/// never lowers it.
	/// </summary>
	private float buildNumber = 64f;

	private int currentSuperRerollPrice = 5;
	/// <summary>
	/// StartTutorial overwrites this starting value of 1 with 5.
	/// </summary>
	private int gamesSinceAd = 1;

	private bool ableToManouverGlobal = true;
	private float gap = 0.125f;

	//--------------------SELECT COLLECTION

	private List<GameObject> selectedCollectionObjects = new List<GameObject>();

	/// <summary>
	/// Unity calls every Awake before any Start, so the object lists are built and gameInstance is
	/// set before other scripts' Start methods can read them.
	/// </summary>
	void Awake ()
	{
		BuildObjectLists();

		gameInstance = this;
	}

	void Start () {

		// A stored currency above a fixed ceiling clears every PlayerPrefs key and opens the
		// cheating window; a missing key gets a starting amount. Example: a stored MoneyAmount of
		// 500 exceeds 430, so DeleteAll runs. The later HasKey checks then find DiamondsAmount and
		// SubscribersAmount gone and write 12 and 328. TutorialCompleted is gone as well, so the
		// tutorial starts again.
		if (PlayerPrefs.HasKey ("MoneyAmount")) {
			if(PlayerPrefs.GetInt ("MoneyAmount") > 430){
				PlayerPrefs.DeleteAll();
				cheatingDetectedWindow.SetActive(true);
			}
			
		} else {
			PlayerPrefs.SetInt("MoneyAmount", 428);
		}

		if (PlayerPrefs.HasKey ("DiamondsAmount")) {
			if(PlayerPrefs.GetInt("DiamondsAmount") > 14){
				PlayerPrefs.DeleteAll();
				cheatingDetectedWindow.SetActive(true);
			}
			
		} else {
			PlayerPrefs.SetInt("DiamondsAmount", 12);
		}

		if (PlayerPrefs.HasKey ("SubscribersAmount")) {
			if(PlayerPrefs.GetInt("SubscribersAmount") > 330){
				PlayerPrefs.DeleteAll();
				cheatingDetectedWindow.SetActive(true);
			}
			
		} else {
			PlayerPrefs.SetInt("SubscribersAmount", 328);
		}

		// TutorialCompleted is written at phase 4, so a player who leaves after that point has the
		// rest of the tutorial skipped in later sessions.
		if(PlayerPrefs.HasKey("TutorialCompleted")){
			
			PlayedBeforeStart();
		} else {
			// GetInt returns 0 for a missing key, so only a stored value of exactly 25 is reset.
			if(PlayerPrefs.GetInt ("ElectricityUsed") == 25){
				PlayerPrefs.SetInt ("ElectricityUsed", 0);
			}
			
			StartTutorial();
		}

		// A missing key and an older stored build both end with GameVersion equal to buildNumber.
		// A newer stored value is left as it is.
		if(PlayerPrefs.HasKey("GameVersion")){
			if(PlayerPrefs.GetFloat("GameVersion") < buildNumber){
				PlayerPrefs.SetFloat ("GameVersion", buildNumber);
			}
		} else {
			PlayerPrefs.SetFloat ("GameVersion", buildNumber);
		}

		// Runs in both branches, after the tutorial has been started or removed.
		ReadSave();
		RefreshAndBuildCollection(0);
		PlayButtonColors();
	}

	public void CloseWhatsNew (){
		SoundManager.soundInstance.ClickSoundFunction();
		whatsNewHolder.SetActive(false);
	}

	public void CloseCheatingWindow (){
		SoundManager.soundInstance.ClickSoundFunction();
		cheatingDetectedWindow.SetActive(false);
	}

	public void StartFrozenMeter (){

		// Shows every frozen meter item, sets the on flag and starts the meter time at 7.
		foreach(GameObject fM in frozenMeterItems){
			fM.SetActive(true);
		}

		frozenMeterIsOn = true;
		frozenMeterTime = 7;
	}

	/// <summary>
	/// Leaves tutorialPhaseInt at 200, the same value phase 25 sets, so any later NextTutorialPhase
	/// call matches no branch.
	/// </summary>
	public void PlayedBeforeStart(){
		Destroy(tutorial);
		topBar.SetActive(true);
		completedTutorial = true;
		tutorialPhaseInt = 200;
	}

	/// <summary>
	/// Hides allButtons and sets the counter to -4. Because NextTutorialPhase increments before it
	/// checks, the first tap lands on phase -3.
	/// </summary>
	public void StartTutorial (){

		//disable buttons
		gamesSinceAd = 5;
		Mail.mailInstance.HideShowIncomingMail(1);
		Collection.collectionInstance.FullRepairWholeAnimFunction(0);
		allButtons.SetActive(false);
		tutorialPhaseInt = -4;
		tutorial.SetActive(true);
		SoundManager.soundInstance.TutorialSpeaks(1);
		StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
	}

	/// <summary>
	/// The overlay button is disabled at once, the fill animation is triggered after 0.1 s, and the
	/// button is enabled again 2.1 s after the start. So a tap cannot advance the tutorial while a
	/// phase is still animating.
	/// </summary>
	private IEnumerator MakeTutorialOverlayButtonAvailableAfterDelay (){

		tutorialOverlayButton.interactable = false;

		yield return new WaitForSeconds(0.1f);
		tutorialFillAnimator.SetTrigger("Fill");

		yield return new WaitForSeconds(2f);
		tutorialOverlayButton.interactable = true;
	}

	/// <summary>
	/// Increments first, then runs the branch that equals the new value. Only phase 25 changes the
	/// counter inside the method, and it jumps to 200, so each call runs at most one branch.
	/// </summary>
	public void NextTutorialPhase(){

		tutorialPhaseInt = tutorialPhaseInt + 1;

		

		// Phases -3 to 0 step the mountains animator through states 1 to 4. Phase 0 also shows the
		// top bar and the welcome text.
		if(tutorialPhaseInt == -3){
			SoundManager.soundInstance.BrirarioRepairSwoosh();
			tutorialMountainsAnimator.SetInteger("State", 1);
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
		}

		if(tutorialPhaseInt == -2){
			SoundManager.soundInstance.BrirarioRepairSwoosh();
			tutorialMountainsAnimator.SetInteger("State", 2);
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
		}

		if(tutorialPhaseInt == -1){
			SoundManager.soundInstance.BrirarioRepairSwoosh();
			tutorialMountainsAnimator.SetInteger("State", 3);
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
		}

		if(tutorialPhaseInt == 0){
			SoundManager.soundInstance.BrirarioRepairSwoosh();
			tutorialMountainsAnimator.SetInteger("State", 4);
			brirarioBoxHolder.SetActive(true);
			topBar.SetActive(true);
			tutorialText.text = "WELCOME TO THE HYDRAULIC PRESS POCKET!";
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
		}
		if(tutorialPhaseInt == 1){

			SoundManager.soundInstance.ClickSoundFunction();
			SoundManager.soundInstance.SwitchSoundFunction();
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("LET'S GET SOME MONEY FOR A CAMERA!"));
			SoundManager.soundInstance.TutorialSpeaks(2);
		}

		// Hides the overlay and disables its button, so phase 3 has to be reached by a call from
		// elsewhere. The tutorial crush always uses the first entry of allObjects, and
		// CurtainUpWithDelayTutorial starts the crush one second later.
		if(tutorialPhaseInt == 2){

			SoundManager.soundInstance.ClickSoundFunction();
			SoundManager.soundInstance.SwitchSoundFunction();
			SoundManager.soundInstance.CurtainShowSoundFunction();
			topBar.SetActive(true);
			cameraHolderAnim.SetInteger("State", 10);
			showChooseItemCurtainObject.SetActive(true);
			currentTrendStreakHolder.SetActive(false);
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
			tutorialOverlayAnimator.SetTrigger("Hide");
			currentObjectHolder = allObjects[0];
			StartCoroutine(CurtainUpWithDelayTutorial());
			
		}

		if(tutorialPhaseInt == 3){
			SoundManager.soundInstance.ClickSoundFunction();
			SoundManager.soundInstance.SwitchSoundFunction();
			ingameItems.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
			ChangeTopBarItemsToSelectedState(0);

			// The 25 added here equals cam1price, the price of the first camera.
			money = money + 25;
			Collection.collectionInstance.AddMoneyVisually(25);

			tutorialOverlayAnimator.SetTrigger("Show");
			tutorialCharacterAnimator.SetTrigger("Show");
			tutorialText.text = "GREAT! NOW BUY THE CAMERA!";
			SoundManager.soundInstance.TutorialSpeaks(3);
			tutorialStoreButton.SetActive(true);
		}

		// The overlay button stays disabled here. The next step comes from tutorialPlayButton
		// through PlayButtonTutorialClick.
		if(tutorialPhaseInt == 4){
			PlayerPrefs.SetInt("TutorialCompleted", 1);
			tutorialOverlayButton.interactable = false;
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialCharacterAnimator.SetTrigger("Show");

			tutorialText.text = "EXCELLENT! LET'S MAKE A VIDEO!";
			SoundManager.soundInstance.TutorialSpeaks(4);
			tutorialPlayButton.SetActive(true);
		}
		if(tutorialPhaseInt == 5){
			SoundManager.soundInstance.SwitchSoundFunction();
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialBoardAnimator.SetTrigger("Flip");
			SoundManager.soundInstance.TutorialSpeaks(5);
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("CHOOSE AN ITEM TO CRUSH!"));
		}

		if(tutorialPhaseInt == 6){
			SoundManager.soundInstance.SwitchSoundFunction();
			chooseItemTutorialTrends.SetActive(true);
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialBoardAnimator.SetTrigger("Flip");
			SoundManager.soundInstance.TutorialSpeaks(6);
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("ON THE TOP YOU CAN SEE POPULAR CATEGORIES!"));
		}

		// Like phases 10, 12, 16 and 23, this phase hides the overlay and disables its button. The
		// next call must come from game code outside the overlay.
		if(tutorialPhaseInt == 7){

			SoundManager.soundInstance.SwitchSoundFunction();
			chooseItemTutorialTrends.SetActive(true);
			tutorialOverlayAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
			tutorialCharacterAnimator.SetTrigger("Hide");
		}

		if(tutorialPhaseInt == 8){
			SoundManager.soundInstance.SwitchSoundFunction();
			ingameItems.SetTrigger("Hide");
			tutorialOverlayAnimator.SetTrigger("Show");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialCharacterAnimator.SetTrigger("Show");
			tutorialText.text = "NICE! NOW LET'S FINISH THE VIDEO!";
			SoundManager.soundInstance.TutorialSpeaks(7);
		}
		if(tutorialPhaseInt == 9){

			SoundManager.soundInstance.SwitchSoundFunction();
			SoundManager.soundInstance.TutorialSpeaks(8);
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("HIT THE CURTAINS TO SPEED THINGS UP!"));
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			
		}

		// Opens the upload screen and begins editing after a delay, with the overlay hidden.
		if(tutorialPhaseInt == 10){
			SoundManager.soundInstance.SwitchSoundFunction();
			UploadScreen.SetActive(true);
			tutorialOverlayAnimator.SetTrigger("Hide");
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
			StartCoroutine(StartEditingPhaseWithSlightDelay());
			
		}

		if(tutorialPhaseInt == 11){

			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialOverlayAnimator.SetTrigger("Show");
			tutorialCharacterAnimator.SetTrigger("Show");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialText.text = "VIDEO IS UP! HERE YOU CAN SEE HOW IT DID!";
			SoundManager.soundInstance.TutorialSpeaks(9);
		}

		if(tutorialPhaseInt == 12){
			DailyReportViewsVisual(true);
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialOverlayAnimator.SetTrigger("Hide");
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
		}

		if(tutorialPhaseInt == 13){

			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialOverlayAnimator.SetTrigger("Show");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialCharacterAnimator.SetTrigger("Show");
			tutorialText.text = "HERE YOU CAN SEE THE TOP COMMENTS!";
			SoundManager.soundInstance.TutorialSpeaks(10);
			
			
		}
		if(tutorialPhaseInt == 14){
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("RATE COMMENTS BASED ON THEIR QUALITY!"));
			SoundManager.soundInstance.TutorialSpeaks(11);
		}

		if(tutorialPhaseInt == 15){
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("CORRECT RATES EARN YOU REWARDS!"));
			SoundManager.soundInstance.TutorialSpeaks(12);
		}
		

		if(tutorialPhaseInt == 16){
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialOverlayAnimator.SetTrigger("Hide");
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
		}

		

		// Shows the hand and the close button for the daily report and resets the side pipe
		// animator to state 0.
		if(tutorialPhaseInt == 19){

			tutorialOverlayButton.interactable = false;
			closeReportTutorialHand.SetActive(true);
			closeDailyReport.SetActive(true);
			dailyReportSidePipe.SetInteger("State", 0);
		}

		// Shows tutorialWorkshopButton. ClickTutorialWorkshopButton then advances to phase 21 and
		// opens the workshop.
		if(tutorialPhaseInt == 20){
			closeReportTutorialHand.SetActive(false);
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialOverlayButton.interactable = false;
			tutorialCharacterAnimator.SetTrigger("Show");
			tutorialOverlayAnimator.SetTrigger("Show");
			tutorialText.text = "ALRIGHT! LET'S HEAD TO THE WORKSHOP!";
			tutorialWorkshopButton.SetActive(true);
			SoundManager.soundInstance.TutorialSpeaks(13);
		}

		if(tutorialPhaseInt == 21){
			SoundManager.soundInstance.SwitchSoundFunction();
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("HERE YOU CAN FIX AND UPGRADE YOUR GEAR!"));
			SoundManager.soundInstance.TutorialSpeaks(14);
		}

		if(tutorialPhaseInt == 22){
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialBoardAnimator.SetTrigger("Flip");
			StartCoroutine(ChangeTutorialTextWithSlightDelay ("SELECT AND TAP A PART TO REPAIR IT!"));
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			SoundManager.soundInstance.TutorialSpeaks(15);
		}

		if(tutorialPhaseInt == 23){
			SoundManager.soundInstance.SwitchSoundFunction();
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayAnimator.SetTrigger("Hide");
			tutorialOverlayButton.interactable = false;
		}

		// Closes the workshop opened at phase 21 before showing the final message.
		if(tutorialPhaseInt == 24){
			CloseWorkshop();
			SoundManager.soundInstance.SwitchSoundFunction();
			StartCoroutine(MakeTutorialOverlayButtonAvailableAfterDelay());
			tutorialCharacterAnimator.SetTrigger("Show");
			tutorialOverlayAnimator.SetTrigger("Show");
			tutorialText.text = "GREAT! NOW YOU'RE READY TO CRUSH ON YOUR OWN!";
			SoundManager.soundInstance.TutorialSpeaks(16);
		}

		// Ends the tutorial. It restores allButtons, repairs everything to full, shows store tabs
		// 4 and 5 again after StoreButtonTutorial hid them, and shows the login screen.
		if(tutorialPhaseInt == 25){
			SoundManager.soundInstance.SwitchSoundFunction();
			PlayConfettiParticles();
			tutorialOverlayButton.interactable = false;
			tutorialCharacterAnimator.SetTrigger("Hide");
			tutorialOverlayAnimator.SetTrigger("Hide");

			allButtons.SetActive(true);
			

			
			// 200 matches no branch, so later calls only raise the counter.
			tutorialPhaseInt = 200;
			completedTutorial = true;

			// The tutorial object is destroyed one second after the hide triggers above are set.
			StartCoroutine(DestroyTutorial());
			Collection.collectionInstance.RepairAllToFull(false);

			storeTab4image.gameObject.SetActive(true);
			storeTab5image.gameObject.SetActive(true);

			GooglePlayCrap.googlePlayInstance.ShowLoginScreen(true, false);
		}
		


	}

	private IEnumerator DestroyTutorial (){
		yield return new WaitForSeconds(1);
		Destroy(tutorial);
	}

	/// <summary>
	/// Sets the text 0.1 s after the call. Every phase that uses it also sets the board's Flip
	/// trigger in the same call.
	/// </summary>
	private IEnumerator ChangeTutorialTextWithSlightDelay (string text){

		yield return new WaitForSeconds(0.1f);
		tutorialText.text = text + "";
	}

	/// <summary>
	/// The phase advances from 20 to 21 before the workshop opens. Hand 1 is shown and hand 2 is
	/// hidden.
	/// </summary>
	public void ClickTutorialWorkshopButton (){
		workshopTutorialHand1.SetActive(true);
		workshopTutorialHand2.SetActive(false);
		tutorialWorkshopButton.SetActive(false);
		NextTutorialPhase();
		OpenWorkshop();
	}

	public void DisableCommentHandGuide1 (){
		commentsGuideHand1.SetActive(false);
	}

	public void DisableCommentHandGuide2 (){
		commentsGuideHand2.SetActive(false);
	}

	/// <summary>
	/// The play button appears at phase 4. This click opens item choice and moves the tutorial to
	/// phase 5.
	/// </summary>
	public void PlayButtonTutorialClick (){
		SoundManager.soundInstance.ClickSoundFunction();
		tutorialPlayButton.SetActive(false);
		ShowChooseItem(true, false);
		NextTutorialPhase();
	}

	/// <summary>
	/// Deactivates all items, moves the press object to (0, 8, 0), shows the first store hand and
	/// opens the store. Tabs 4 and 5 stay hidden until phase 25.
	/// </summary>
	public void StoreButtonTutorial (){

		SoundManager.soundInstance.ClickSoundFunction();
		SoundManager.soundInstance.SwitchSoundFunction();

		DeactivateAllItems();
		pressObject.transform.position = new Vector3 (0, 8, 0);

		tutorialOverlayAnimator.SetTrigger("Hide");
		tutorialCharacterAnimator.SetTrigger("Hide");
		tutorialStoreButton.SetActive(false);
		
		storeTutorialHand1.SetActive(true);
		storeTutorialHand2.SetActive(false);
		

		store.SetActive(true);

		storeTab4image.gameObject.SetActive(false);
		storeTab5image.gameObject.SetActive(false);
	}


	/// <summary>
	/// One second in total: the logo goes up, the curtain sound plays after 0.5 s, and the crush
	/// starts 0.5 s later.
	/// </summary>
	private IEnumerator CurtainUpWithDelayTutorial () {

		tutorialLogoAnimator.SetTrigger("Up");
		yield return new WaitForSeconds(0.5f);
		SoundManager.soundInstance.TouchCurtainSoundFunction();
		yield return new WaitForSeconds(0.5f);
		StartCrush(false, false);
	}


	/// <summary>
	/// Keeps one character per item in "ItemAmountSave", with 'a' for new entries. Example: a
	/// stored "aab" with five objects becomes "aabaa" before the update.
	/// </summary>
	public void WriteCrushedItemsAmountString (bool addOnlyNewZeros){
		string saveString = null;
		string writeString = "";

		// With no saved key, the string is built at full length here, so the padding step below
		// adds nothing.
		if(PlayerPrefs.HasKey("ItemAmountSave")){
			saveString = PlayerPrefs.GetString("ItemAmountSave");
		} else {
			foreach(GameObject obj in allObjects){
				writeString = writeString + "a";
			}
		}

		if(saveString != null){
			writeString = saveString;
		}

		if(allObjects.Count > writeString.Length){

			int newCharacters = (allObjects.Count - writeString.Length);

			for(int i = 0; i < newCharacters; i++){

				writeString = writeString + "a";
			}
		}

		// currentObjectHolder must be in allObjects. Otherwise IndexOf gives -1 and the string
		// index throws.
		if(!addOnlyNewZeros){

			int currIndex = allObjects.IndexOf(currentObjectHolder);
			string currChar = writeString[currIndex].ToString();
			// The next character comes from DataCollection.NextCharacter; that rule sits in that
			// class.
			string newChar = DataCollection.dataInstance.NextCharacter(currChar);
			StringBuilder sb = new StringBuilder(writeString);
			sb[currIndex] = char.Parse(newChar.ToString());
			writeString = sb.ToString();

		}

		PlayerPrefs.SetString("ItemAmountSave", writeString);
	}

	/// <summary>
	/// Keeps one digit per item in "ItemSave", with '0' for new entries. The digit only ever rises.
	/// Example: a stored '2' with newState 1 stays '2', and with newState 3 becomes '3'.
	/// </summary>
	public void WriteCrushedItemsString (bool addOnlyNewZeros, int newState){
		string saveString = null;
		string writeString = "";

		if(PlayerPrefs.HasKey("ItemSave")){
			saveString = PlayerPrefs.GetString("ItemSave");
		} else {
			foreach(GameObject obj in allObjects){
				writeString = writeString + "0";
			}
		}

		if(saveString != null){
			writeString = saveString;
		}

		int newCharacters = 0;

		if(allObjects.Count > writeString.Length){

			newCharacters = (allObjects.Count - writeString.Length);

			for(int i = 0; i < newCharacters; i++){

				writeString = writeString + "0";
			}
		} 

		
		// currentObjectHolder must be in allObjects, and every stored character must be a digit,
		// or int.Parse throws.
		if(!addOnlyNewZeros){

			int currIndex = allObjects.IndexOf(currentObjectHolder);
			int currIndexInt = 0;
			currIndexInt = int.Parse(writeString[currIndex].ToString());

			if(currIndexInt >= newState){
				newState = currIndexInt;
			}
			StringBuilder sb = new StringBuilder(writeString);
			// newState must be 0 to 9, because char.Parse accepts only a one-character string.
			sb[currIndex] = char.Parse(newState.ToString());
			writeString = sb.ToString();

		}

		PlayerPrefs.SetString("ItemSave", writeString);
	}

	/// <summary>
	/// Uses the same digit scheme and keep-the-higher rule as WriteCrushedItemsString, but stores
	/// under "DiscoverySave".
	/// </summary>
	public void WriteDiscoveryString (bool addOnlyNewZeros, int newState, GameObject writeInfoToGameObject){
		string saveString = null;
		string writeString = "";

		if(PlayerPrefs.HasKey("DiscoverySave")){
			saveString = PlayerPrefs.GetString("DiscoverySave");
		} else {
			foreach(GameObject obj in allObjects){
				writeString = writeString + "0";
			}
		}

		if(saveString != null){
			writeString = saveString;
		}

		if(allObjects.Count > writeString.Length){

			int newCharacters = (allObjects.Count - writeString.Length);

			for(int i = 0; i < newCharacters; i++){

				writeString = writeString + "0";
			}
		}

		if(!addOnlyNewZeros){

			int currIndex = allObjects.IndexOf(currentObjectHolder);
			// A non-null writeInfoToGameObject replaces currentObjectHolder as the item whose
			// digit is updated.
			if(writeInfoToGameObject != null){
				currIndex = allObjects.IndexOf(writeInfoToGameObject);
			}
			

			int currIndexInt = 0;
			currIndexInt = int.Parse(writeString[currIndex].ToString());

			if(currIndexInt >= newState){
				newState = currIndexInt;
			}

			

			StringBuilder sb = new StringBuilder(writeString);
			// As above, newState must be a single digit 0 to 9 for char.Parse to succeed.
			sb[currIndex] = char.Parse(newState.ToString());
			writeString = sb.ToString();

		}

		PlayerPrefs.SetString("DiscoverySave", writeString);
	}

	/// <summary>
	/// Each flag is true only when its key holds exactly 1. A missing key or any other value gives
	/// false, so each call fully resets all fourteen static flags from PlayerPrefs.
	/// </summary>
	private void ReadIapSaves (){

		if(PlayerPrefs.HasKey("hasPurchasedCollection2")){
			if(PlayerPrefs.GetInt("hasPurchasedCollection2") == 1){
				hasPurchasedCollection2 = true;
			} else {
				hasPurchasedCollection2 = false;
			}
		} else {
			hasPurchasedCollection2 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedCollection3")){
			if(PlayerPrefs.GetInt("hasPurchasedCollection3") == 1){
				hasPurchasedCollection3 = true;
			} else {
				hasPurchasedCollection3 = false;
			}
		} else {
			hasPurchasedCollection3 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedCollection4")){
			if(PlayerPrefs.GetInt("hasPurchasedCollection4") == 1){
				hasPurchasedCollection4 = true;
			} else {
				hasPurchasedCollection4 = false;
			}
		} else {
			hasPurchasedCollection4 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedCollection5")){
			if(PlayerPrefs.GetInt("hasPurchasedCollection5") == 1){
				hasPurchasedCollection5 = true;
			} else {
				hasPurchasedCollection5 = false;
			}
		} else {
			hasPurchasedCollection5 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedCollection6")){
			if(PlayerPrefs.GetInt("hasPurchasedCollection6") == 1){
				hasPurchasedCollection6 = true;
			} else {
				hasPurchasedCollection6 = false;
			}
		} else {
			hasPurchasedCollection6 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedItemSlot4")){
			if(PlayerPrefs.GetInt("hasPurchasedItemSlot4") == 1){
				hasPurchasedItemSlot4 = true;
			} else {
				hasPurchasedItemSlot4 = false;
			}
		} else {
			hasPurchasedItemSlot4 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedItemSlot5")){
			if(PlayerPrefs.GetInt("hasPurchasedItemSlot5") == 1){
				hasPurchasedItemSlot5 = true;
			} else {
				hasPurchasedItemSlot5 = false;
			}
		} else {
			hasPurchasedItemSlot5 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedRenvivo")){
			if(PlayerPrefs.GetInt("hasPurchasedRenvivo") == 1){
				hasPurchasedRenvivo = true;
			} else {
				hasPurchasedRenvivo = false;
			}
		} else {
			hasPurchasedRenvivo = false;
		}


		if(PlayerPrefs.HasKey("hasPurchasedBrirario")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario") == 1){
				hasPurchasedBrirario = true;
			} else {
				hasPurchasedBrirario = false;
			}
		} else {
			hasPurchasedBrirario = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedBrirario2")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario2") == 1){
				hasPurchasedBrirario2 = true;
			} else {
				hasPurchasedBrirario2 = false;
			}
		} else {
			hasPurchasedBrirario2 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedBrirario3")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario3") == 1){
				hasPurchasedBrirario3 = true;
			} else {
				hasPurchasedBrirario3 = false;
			}
		} else {
			hasPurchasedBrirario3 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedBrirario4")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario4") == 1){
				hasPurchasedBrirario4 = true;
			} else {
				hasPurchasedBrirario4 = false;
			}
		} else {
			hasPurchasedBrirario4 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedBrirario5")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario5") == 1){
				hasPurchasedBrirario5 = true;
			} else {
				hasPurchasedBrirario5 = false;
			}
		} else {
			hasPurchasedBrirario5 = false;
		}

		if(PlayerPrefs.HasKey("hasPurchasedBrirario6")){
			if(PlayerPrefs.GetInt("hasPurchasedBrirario6") == 1){
				hasPurchasedBrirario6 = true;
			} else {
				hasPurchasedBrirario6 = false;
			}
		} else {
			hasPurchasedBrirario6 = false;
		}

	}
}
