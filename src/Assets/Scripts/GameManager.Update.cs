/*
 * Runs the game manager's per-frame logic. Escape presses walk back through open windows using a
 * priority chain and the currentWindow string. Taps speed up the edit and upload phases. Holding
 * the press builds pressure and wears down machine parts according to the meter section, a
 * power-section bonus charges up, and slow motion is driven through Time.timeScale. ShakeCamera
 * only primes slow motion by setting slowMoTime and slowMotionInProgress, and Update then plays it
 * out. The collection methods show and hide the collection view and switch tabs, writing
 * currentWindow so the Escape chain knows where to return.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public partial class GameManager : MonoBehaviour
{
    void Update()
	{
		// Each check below runs only while returnCheck is still false, so the first matching
		// condition handles the press and the order of the checks sets their priority. Several
		// blocks only set returnCheck without closing anything, so Escape does nothing while those
		// windows are open.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			SoundManager.soundInstance.ClickSoundFunction (); 
			// Set to true once some window has handled this press; every later check then skips.
			bool returnCheck = false;



			// While the tutorial is unfinished this consumes the press, so none of the checks
			// below act.
			if (completedTutorial == false && returnCheck == false) {
				//tutorial windows have no escape
				returnCheck = true;
			}
			if (whatsNewHolder.activeInHierarchy && returnCheck == false){
				returnCheck = true;
			}
			// Closing the quit confirmation returns navigation to the main menu state.
			if (areYouSureToQuitHolder.activeInHierarchy && returnCheck == false){
				currentWindow = "menu";
				returnCheck = true;
				areYouSureToQuitHolder.SetActive (false);
			}
			if (Mail.mailInstance.mailHolder.activeInHierarchy && returnCheck == false){
				returnCheck = true;
			}
			if (rewardScreen.activeInHierarchy && returnCheck == false){
				//this window breaks esc stuff
				returnCheck = true;
			}
			if (prizeScreenHolder.activeInHierarchy && returnCheck == false){
				returnCheck = true;
			}
			if (rateTheAppSreen.activeInHierarchy && returnCheck == false) {
				returnCheck = true;
			}
			if (unlockedScreen.activeInHierarchy && returnCheck == false){
				returnCheck = true;
			}
			if (discoveryScreen.activeInHierarchy && returnCheck == false){
				returnCheck = true;
			}
			// The chest window is the one overlay here that Escape actually closes, through
			// CloseYouGotChest(false).
			if (youGotChestHolder.activeInHierarchy && returnCheck == false){
				returnCheck = true;
				CloseYouGotChest (false);
			}
			// This sets returnCheck regardless of earlier results, so while an ad reward is in
			// progress all window checks below are skipped.
			if (multipleAdRewardsPreventerAbleToWatchAdNow == false) {
				returnCheck = true;
			}
			if (completedTutorial == false && returnCheck == false) {
				returnCheck = true;
			}
			if (guideForDummies.activeInHierarchy && returnCheck == false) {
				returnCheck = true;
				guideForDummies.SetActive (false);
			}
			if (cantGetAdsWindow.activeInHierarchy && returnCheck == false) {
				returnCheck = true;
				cantGetAdsWindow.SetActive (false);
			}
			if (diamondWindow.activeInHierarchy && returnCheck == false) {
				returnCheck = true;
				CloseDiamondWindow ();
			}
			if (storeConfirmPurchaseWindow.activeInHierarchy && returnCheck == false) {
				returnCheck = true;
				CloseConfirmPurchaseClick ();
			}
			// Needs completedTutorial as well. There are three ways out: an in-game overlay store
			// returns to "ingame", or to "workshop" when the workshop holder is active; a store
			// opened over the item chooser returns to "showchooseitem"; otherwise it returns to
			// the menu with its extras. The store and its overlay are hidden in every case.
			if (store.activeInHierarchy && returnCheck == false && completedTutorial) {
				returnCheck = true;
				//gets ignored during tutorial and cant open store
				if (storeDeactivateOverlay.activeInHierarchy) 
				{
					currentWindow = "ingame";

					if (workshopHolder.activeInHierarchy) {
						currentWindow = "workshop";
					}
					CloseStoreOverlayClick ();
				} else
				if (chooseItemWindow.activeInHierarchy) 
				{
					currentWindow = "showchooseitem";
				} else 
				{
					currentWindow = "menu";
					EnterMainmenuStuff ();
				}
				store.SetActive (false);
				storeDeactivateOverlay.SetActive (false);
			}


			// When ableToManouverGlobal is false, none of the currentWindow-based closes below
			// run.
			if (ableToManouverGlobal == false){
				returnCheck = true;
			}

			if (Collection.collectionInstance.confirmationHolder.activeInHierarchy && returnCheck == false){
				returnCheck = true;
				Collection.collectionInstance.CloseUpgradeConfirmation ();
			}

			// Purchase confirmation states swallow Escape so a pending purchase isn't left
			// half-closed.
			if (currentWindow == "storepurchaseconfirm" && returnCheck == false){
				returnCheck = true;
			}

			if (currentWindow == "workshoppurchaseconfirm" && returnCheck == false){
				returnCheck = true;
			}
				
			if (currentWindow == "workshoppurchaseconfirm" && returnCheck == false){
				returnCheck = true;
			}

			if (currentWindow == "workshop" && returnCheck == false){
				returnCheck = true;
				CloseWorkshop ();
			}

			if (currentWindow == "store" && returnCheck == false){
			}


			// Returns to the item chooser if it is still open behind the collection, and shows the
			// trend streak holder again because CollectionOnOff hid it.
			if (currentWindow == "collection" && returnCheck == false){
				currentWindow = "menu";
				if (chooseItemWindow.activeInHierarchy) 
				{
					currentWindow = "showchooseitem";
					currentTrendStreakHolder.SetActive(true);
				}
				EnterMainmenuStuff ();
				returnCheck = true;
				collectionView.SetActive (false);
			}

			// Item info steps back one level to the collection rather than to the menu, and
			// restores the side pipe state that the tab methods use.
			if (currentWindow == "iteminfo" && returnCheck == false){
				returnCheck = true;
				itemInfoHolder.SetActive (false);
				collectionSidePipe.SetInteger ("State",1);
				currentWindow = "collection";
			}

			if (currentWindow == "statistics" && returnCheck == false) 
			{
				currentWindow = "menu";
				if (chooseItemWindow.activeInHierarchy)
				{
					currentWindow = "showchooseitem";
				}
				returnCheck = true;
				EnterMainmenuStuff ();
				statistics.SetActive (false);
				statisticsExtraButtons.SetActive (false);
				menuButtonsHolder.SetActive (true);
			}
			if (currentWindow == "settings" && returnCheck == false){
				returnCheck = true;
				CloseSettings ();
			}

			if (currentWindow == "vellemex" && returnCheck == false){
				returnCheck = true;
				CloseVellemexScreen ();
			}

			// Undoes the chooser presentation: the curtain sound plays, the wall darkener and
			// camera animators return to state 0, the curtain animator goes to state 1, and the
			// play button replaces the reroll button.
			if (currentWindow == "showchooseitem" && returnCheck == false) 
			{
				currentWindow = "menu";
				returnCheck = true;
				SoundManager.soundInstance.CurtainHideSoundFunction ();
				wallDarkener.SetInteger ("State",0);
				cameraHolderAnim.SetInteger ("State",0);
				chooseItemWindow.SetActive (false);
				chooseItemsUIcurtainAnim.SetInteger ("State",1);
				playButton.SetActive (true);
				rerollButton.SetActive (false);
				EnterMainmenuStuff ();
			} 

			// Closing the slot offer goes back to the item chooser, not the menu.
			if (currentWindow == "getmoreitemslots" && returnCheck == false) 
			{
				returnCheck = true;
				CloseGetMoreItemSlots ();
				currentWindow = "showchooseitem";
			} 

			if (currentWindow == "quitmenu" && returnCheck == false) 
			{
				returnCheck = true;
				CloseQuitMenu ();
			} 

			// At the top-level menu, Escape opens the quit menu, but only after the tutorial.
			if (currentWindow == "menu" && returnCheck == false && completedTutorial) 
			{
				returnCheck = true;
				OpenQuitMenu ();
			} 


			// Runs for every Escape press, whether or not any window handled it.
			UpdateAllButtonAnimators ();
		} //if key down == esc

		// This is the same condition ShakeCamera checks before priming slow motion, so the
		// indicator shows exactly when slow motion can trigger.
		if ((currentCamInt >= 8) || (usedSlowMotionBonusThisGame)) {
			slowMotionOnObject.SetActive (true);
			slowMotionLeftSideAnimator.SetInteger ("State", 1);
		} else 
		{
			slowMotionOnObject.SetActive (false);
		}



		// Edit and upload work the same way. Each tap subtracts a fixed amount from the remaining
		// time, the time also drains at one unit per second, and at zero or below the next phase
		// is called. The fill scale is (timeItTookToMakeTheVideo − remaining) /
		// timeItTookToMakeTheVideo; for example, a total of 20 with 5 remaining gives 0.75.
		if (endCurtainsPhase) 
		{
			if (editPhase) 
			{
				if (Input.GetMouseButtonDown (0)) 
				{
					// The first tap cancels the pending guide-hand coroutine and hides the hand.
					StopCoroutine ("EnableEditUploadHand");
					editingUploadingGuideHand.SetActive (false);
					SoundManager.soundInstance.TouchCurtainSoundFunction ();
					editingTime -= reduceEditTimePerClick;
					editingCurtainImageBumbAnim.SetTrigger ("Bumb");
					editingCurtainBumbAnim.SetTrigger ("Bumb");
				}
				if (editingTime > 0f) {
					editingTime -= (1f * Time.deltaTime);
				}
				if (editingTime <= 0) { 
					UploadingPhase ();
				}

				//visuals
				editUploadTimeMeterFill.rectTransform.localScale = new Vector3 (((timeItTookToMakeTheVideo - editingTime) / timeItTookToMakeTheVideo),1f,1f);
			}
			if (uploadPhase) 
			{
				if (Input.GetMouseButtonDown (0)) 
				{
					StopCoroutine ("EnableEditUploadHand");
					editingUploadingGuideHand.SetActive (false);
					SoundManager.soundInstance.TouchCurtainSoundFunction ();
					uploadTime -= reduceUploadTimePerClick;
					uploadingCurtainImageBumbAnim.SetTrigger ("Bumb");
					uploadingCurtainBumbAnim.SetTrigger ("Bumb");

				}
				if (uploadTime > 0f) {
					uploadTime -= (1f * Time.deltaTime);
				}
				if (uploadTime <= 0) { 
					FinishedUploading ();
				}
				//visuals
				editUploadTimeMeterFill.rectTransform.localScale = new Vector3 (((timeItTookToMakeTheVideo - uploadTime) / timeItTookToMakeTheVideo),1f,1f);
			}


		}



		if (gameOn) 
		{
			// The frozen meter counts down. The else-if on frozenMeterIsOn makes the unfreeze
			// effects (bar bounce, sound, hiding the frozen items) run once, on the frame the
			// timer runs out.
			if (frozenMeterTime > 0f) 
			{
				frozenMeterTime -= (1f * Time.deltaTime);
			}
			else if(frozenMeterIsOn) 
			{
				frozenMeterIsOn = false;
				Collection.collectionInstance.BounceTopBarFills ("All");
				SoundManager.soundInstance.UnFreezeSoundFunction();
				foreach (GameObject obj in frozenMeterItems) 
				{
					obj.SetActive (false);
				}
			}
			// Accumulates play time while the game is on; the edit/upload meter fill is measured
			// against this total.
			timeItTookToMakeTheVideo += (1f * Time.deltaTime);



			// Real damage only: the crush pauses as soon as any part is broken, except during
			// cosmetic crushes, when damage is off, or in the tutorial.
			if (Collection.AnyPartIsBroken () && cosmeticCrush == false && ableToTakeDamage && completedTutorial) {
				PauseCrush ();
			}

			// The UI hit test happens only on the press frame, so a hold that starts on a UI
			// element is ignored until the next press.
			if (Input.GetMouseButtonDown (0)) 
			{
				overUi = IsPointerOverUIObject ();
			}
			if (Input.GetMouseButton (0) && overUi == false && ingameStoreIsOpen == false) 
			{
				PressSoundsScript.pressSoundsInstance.PlayDownSound ();
				SetPressingSpeed ();
				down = true;
				up = false;
				hasGoneUp = false;
				//what to do when pressing down
				if (touchingTable == false) 
				{




					// The item's y scale stands in for how flattened it is. The midgame bonus is
					// offered at most once per game, when the item drops below
					// offerSpecialMeterAtY.
					float itemHeight = currentObject.transform.localScale.y;
					if (itemHeight < offerSpecialMeterAtY && midgameBonusOfferedThisGame == false) 
					{
						midgameBonusOfferedThisGame = true;
						if (completedTutorial) 
						{
							ShowScreenSideBonus ("MidgameBonus");


						}
					}
					//meter voodoo
					float modifier = (itemHeight - (1f-currentItemLifespan)) / currentItemLifespan;
					// Pressure rises at full rate while actually crushing and at a tenth of that
					// otherwise; a frozen meter stops any rise.
					if(frozenMeterIsOn == false)
					{
						if (crushing) 
						{
							pressure += pressureIncreaser * Time.deltaTime;
						} else 
						{
							pressure += (pressureIncreaser/10f) * Time.deltaTime;
						}
					}if (pressure > maxPressure) 
					{
						// The jam sound plays on every frame the pressure would exceed the
						// maximum, before it is clamped.
						PressSoundsScript.pressSoundsInstance.JamSoundFunction ();
						pressure = maxPressure;
					}
					// Modifier maps the remaining height across the item's lifespan: with lifespan
					// 0.6 and height 0.7 it is (0.7−0.4)/0.6 = 0.5, and at height 0.4 it reaches
					// 0. The 0.2 floor keeps the press from stalling near the end.
					if ((modifier < 0.2f)) 
					{
						modifier = 0.2f;
					}

					//pressing speed voodoo
					CalculatePressingSpeed(pressingSpeed * modifier * powerSectionModifier);
					// The press moves by speed × modifier × power bonus × delta time, which is the
					// same product passed to CalculatePressingSpeed.
					pressObject.transform.Translate (Vector2.down * pressingSpeed * modifier * powerSectionModifier * Time.deltaTime);
					//no extra damage if its just visual effect
					if (crushing && ableToTakeDamage) 
					{
						//damage the items
							//calculation numbers for crush damage
							float crushDamageBase = 1 + (currentItemToughness/7);
							float multiplyer = 1f;
							// The meter fraction picks one of eight sections, each gap wide. For
							// example, with gap 0.125 a fraction of 0.3 falls in section 3 (0.25
							// to 0.375), whose damage is tripled. The last section uses <= so a
							// full meter still matches. Hitting the section equal to
							// currentPowerSection marks the power section as active.
							float percentageOfMeter = pressure / maxPressure;
							float powerMultiplyail = 3f;
							//check meter section and deal corresponding meter section damage
							if ((percentageOfMeter < (1f*gap)))
							{
								multiplyer = meterSection1damage * powerMultiplyail;
							if (currentPowerSection == 1)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (2f*gap)))
							{
								multiplyer = meterSection2damage * powerMultiplyail;
							if (currentPowerSection == 2)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (3f*gap)))
							{
								multiplyer = meterSection3damage * powerMultiplyail;
							if (currentPowerSection == 3)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (4f*gap)))
							{
								multiplyer = meterSection4damage * powerMultiplyail;
							if (currentPowerSection == 4)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (5f*gap)))
							{
								multiplyer = meterSection5damage * powerMultiplyail;
							if (currentPowerSection == 5)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (6f*gap)))
							{
								multiplyer = meterSection6damage * powerMultiplyail;
							if (currentPowerSection == 6)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter < (7f*gap)))
							{
								multiplyer = meterSection7damage * powerMultiplyail;
							if (currentPowerSection == 7)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							} else if ((percentageOfMeter <= (8f*gap)))
							{
								multiplyer = meterSection8damage * powerMultiplyail;
							if (currentPowerSection == 8)
							{
								isOnPowerSection = true;
							} else 
							{
								isOnPowerSection = false;
							}
							}
							float extraMultiplyer = 1f;
							// This applies only when pressure sits exactly at the maximum, which
							// the clamp above produces, and it only affects pump damage.
							if (percentageOfMeter == 1f) 
							{
								extraMultiplyer = 2.5f;
							}

							// A frozen meter zeroes the multiplier, so no part loses durability
							// while it lasts.
							if (frozenMeterIsOn) 
							{
								multiplyer = 0f;
							}
							// Each part loses weakener × multiplier ÷ part level × crushDamageBase
							// per second, so higher levels wear slower. For example, weakener 1,
							// multiplier 6, level 3 and base 2 give 4 per second. A value that
							// goes below zero is clamped to zero on a later frame.
							if (Collection.crusherDurability > 0.0f) 
							{
								Collection.crusherDurability -= Collection.crusherWeakener * ((multiplyer/Collection.currentCrusherLevel)) * crushDamageBase * Time.deltaTime;
							} else 
							{
								Collection.crusherDurability = 0.0f;
							}
							if (Collection.tableDurability > 0.0f) 
							{
								Collection.tableDurability -= Collection.tableWeakener * ((multiplyer / Collection.currentTableLevel)) * crushDamageBase * Time.deltaTime;
							} else 
							{
								Collection.tableDurability = 0.0f;
							}
							if (Collection.pumpDurability > 0.0f) 
							{
								// On the power section the pump takes an extra
								// powerSectionModifier × 1.5, so at the cap of 5 its damage is
								// multiplied by 7.5.
								if(isOnPowerSection)
								{
									Collection.pumpDurability -= Collection.pumpWeakener * ((multiplyer / Collection.currentPumpLevel)) * crushDamageBase * extraMultiplyer * (powerSectionModifier * 1.5f) * Time.deltaTime;
								}
								else
								{
									Collection.pumpDurability -= Collection.pumpWeakener * ((multiplyer / Collection.currentPumpLevel)) * crushDamageBase * extraMultiplyer * Time.deltaTime;
								}
							} else 
							{
								Collection.pumpDurability = 0.0f;
							}
							if (Collection.frameDurability > 0.0f) 
							{
                            // The frame leaves out crushDamageBase and extraMultiplyer, so item
                            // toughness doesn't speed its wear.
                            Collection.frameDurability -= Collection.frameWeakener * ((multiplyer / Collection.currentFrameLevel)) * Time.deltaTime;
							} else 
							{
								Collection.frameDurability = 0.0f;
							}
							if (Collection.gearDurability > 0.0f) 
							{
								Collection.gearDurability -= Collection.gearWeakener * ((multiplyer / Collection.currentGearLevel)) * crushDamageBase * Time.deltaTime;
							} else 
							{
								Collection.gearDurability = 0.0f;
							}

							// When constant fill updates are on, the durability bars are refreshed
							// every frame of damage.
							if(Collection.constantFillUpdateOn)
							{
								DamageItemsRunTime (true);
							}

					} //crushing
				}
			} else 
			{
				// Releasing clears down so the pressure decays further below. The section is still
				// evaluated so the power bonus keeps charging or draining while released.
				down = false;

				//update power gauge meter
				float percentageOfMeter = pressure / maxPressure;
				if ((percentageOfMeter < (1f * gap))) {
					if (currentPowerSection == 1) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (2f * gap))) {
					if (currentPowerSection == 2) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (3f * gap))) {
					if (currentPowerSection == 3) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (4f * gap))) {
					if (currentPowerSection == 4) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (5f * gap))) {
					if (currentPowerSection == 5) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (6f * gap))) {
					if (currentPowerSection == 6) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter < (7f * gap))) {
					if (currentPowerSection == 7) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				} else if ((percentageOfMeter <= (8f * gap))) {
					if (currentPowerSection == 8) {
						isOnPowerSection = true;
					} else {
						isOnPowerSection = false;
					}
				}
			}
			// The charge indicator shows whenever any bonus above the base of 1 remains.
			if (powerSectionModifier > 1f) {
				powerChargeOnAnimator.SetInteger ("State", 1);
			} else {
				powerChargeOnAnimator.SetInteger ("State", 0);
			}
			// The bonus grows by 1 per second up to 5 while on the power section and shrinks by 1
			// per second down to 1 otherwise; for example, three seconds on the section takes it
			// from 1 to 4.
			if (isOnPowerSection) {
				powerSectionAnimator.SetInteger ("State", 1);
				haloAnimator.SetInteger ("State", 1);

				powerSectionModifier += (1f * Time.deltaTime);
				if (powerSectionModifier > 5f) {
					powerSectionModifier = 5f;
				}
			} else {
				powerSectionAnimator.SetInteger ("State", 0);
				haloAnimator.SetInteger ("State", 0);
				powerSectionModifier -= (1f * Time.deltaTime);
				if (powerSectionModifier < 1f) {
					powerSectionModifier = 1f;
				}
				if (powerSectionModifier == 1f) 
				{
				}
			}

				
		} else 
		{
			//out of game
			if (workshopButton.activeInHierarchy) 
			{
				// Outside a game, the workshop button animates to draw attention whenever a part
				// is broken.
				if (Collection.AnyPartIsBroken ()) 
				{
					workshopButtonAnimator.SetInteger ("State", 1);
				} else 
				{
					workshopButtonAnimator.SetInteger ("State", 0);
				}
			}
		}


		//going up
		if (down == false) 
		{
			// Pressure drains by pressureDecreaser per second while not pressing, pauses while
			// frozen, and never goes below 0.
			if (pressure > 0f && frozenMeterIsOn == false) 
			{
				pressure -= (pressureDecreaser) * Time.deltaTime;
			}
			if (pressure < 0f) 
			{
				pressure = 0f;
			}
		}




		//visual effects
		if (meterPointer.activeInHierarchy) {
			// The shake needs exact equality, which the clamp to maxPressure produces.
			if (pressure == maxPressure) {
				pointerAnim.SetBool ("PointerShake", true);
			} else 
			{
				pointerAnim.SetBool ("PointerShake", false);
			}
		}
		// A full meter is one full turn; half pressure rotates the pointer −180 degrees.
		meterPointer.transform.localEulerAngles= new Vector3(0f, 0f, -((pressure / maxPressure) * 360f));

		//normal slow motion
		if (slowMotionInProgress) 
		{
			// Uses unscaled time because scaled time shrinks during slow motion. The timeScale
			// falls by 1.75 per real second down to 0.05 while slowMoTime drains at 0.5 per real
			// second, so 0.5 lasts one real second. After that the timeScale climbs by 0.3 per
			// second back to 1, about 3.2 seconds from 0.05, and then the slow motion ends.
			if (slowMoTime > 0f) 
			{
				if (Time.timeScale > 0.05f) 
				{
					Time.timeScale -= 1.75f * Time.unscaledDeltaTime;
				}
				if (Time.timeScale < 0.05f) 
				{
					Time.timeScale = 0.05f;
				}
				slowMoTime -= 0.5f * Time.unscaledDeltaTime;
				if (slowMoTime <= 0f) 
				{
					SoundManager.soundInstance.EndSlowMotionFunction ();
					slowMoTime = 0f;

				}
			} else 
			{
				Time.timeScale += 0.3f * Time.unscaledDeltaTime;
				if (Time.timeScale > 1f) 
				{
					Time.timeScale = 1f;
					slowMotionInProgress = false;
				}
			}
		}
    }

    //visual functions
    public void ShakeLamp(int animation)
    {
		// Values above 4 are clamped to 4, and both -1 and 0 set ShakeInt to -1. Other negative
		// values set nothing but still schedule the reset.
		if (animation > 4) {
			animation = 4;
		}
		//OFF
		if (animation == -1) {
			//hack to stop shake
			lampShakeAnimator.SetInteger ("ShakeInt", -1);
		}
		//OFF
		if (animation == 0) {
			//none
			lampShakeAnimator.SetInteger ("ShakeInt", -1);
		}
		//LIGHT SHAKE
		if (animation == 1) {
			lampShakeAnimator.SetInteger ("ShakeInt", 1);
		}
		//NORMAL SHAKE
		if (animation == 2) {
			lampShakeAnimator.SetInteger ("ShakeInt", 2);
		}
		//HEAVY SHAKE
		if (animation == 3) {
			lampShakeAnimator.SetInteger ("ShakeInt", 3);
		}
		//HEAVY SHAKE
		if (animation == 4) {
			lampShakeAnimator.SetInteger ("ShakeInt", 4);
		}

		// Resetting ShakeInt to -10 after the frame means the animator sees the shake value only
		// briefly, so it acts like a one-shot trigger.
		StartCoroutine (ChangeLampShakeToDefault ());
    }

	//-10 means nothing
	IEnumerator ChangeLampShakeToDefault()
	{
		yield return new WaitForEndOfFrame ();
		lampShakeAnimator.SetInteger ("ShakeInt",-10);
	}

    /// <summary>
    /// Shakes the lamp with the same value. It primes slow motion only when slow motion is allowed,
    /// none is running, animation is above -1, and the camera is at level 8 or higher or the bonus
    /// was used. It then fires the camera trigger "Shake" plus the value for -2 to 10; other values
    /// fire no camera trigger.
    /// </summary>
    public void ShakeCamera(int animation, bool allowSlowMo)
    {
		//pass to lamp simultaniously
		ShakeLamp(animation);

		if (allowSlowMo && slowMotionInProgress == false) 
		{
			//extra start slowmotion sound with own script
			if ((currentCamInt >= 8) || (usedSlowMotionBonusThisGame)) 
			{
				if (animation > -1) 
				{
					SoundManager.soundInstance.StartSlowMotionFunction ();
					// Counts one slow-motion crush in the collected statistics.
					DataCollection.dataInstance.AddData (DataCollection.extrasSlowmotionCrushes, 1, 0f);

					//this is the part that makes the magic, doesnt actually go slowmo yet, 
					//primes the update function to do the stuff above
					slowMoTime = 0.5f;
					// Slow motion lasts 0.5 by default, 0.8 at camera 9 and 1.1 at camera 10. At
					// 0.5 drained per real second, 1.1 gives 2.2 real seconds of slowdown before
					// recovery.
					slowMotionInProgress = true;
					if (currentCamInt == 8) 
					{
						slowMoTime = 0.5f;
					}
					if (currentCamInt == 9) 
					{
						slowMoTime = 0.8f;
					}
					if (currentCamInt == 10) 
					{
						slowMoTime = 1.1f;
					}
				}
			}
		}


		if (animation == -2) {
			cameraAnim.SetTrigger ("Shake-2");
		}
		if (animation == -1) {
			cameraAnim.SetTrigger ("Shake-1");
		}
		if (animation == 0) {
			cameraAnim.SetTrigger ("Shake0");
		}
		if (animation == 1) {
			cameraAnim.SetTrigger ("Shake1");
		}
		if (animation == 2) {
			cameraAnim.SetTrigger ("Shake2");
		}
		if (animation == 3) {
			cameraAnim.SetTrigger ("Shake3");
		}
		if (animation == 4) {
			cameraAnim.SetTrigger ("Shake4");
		}
		if (animation == 5) {
			cameraAnim.SetTrigger ("Shake5");
		}
		if (animation == 6) {
			cameraAnim.SetTrigger ("Shake6");
		}
		if (animation == 7) {
			cameraAnim.SetTrigger ("Shake7");
		}
		if (animation == 8) {
			cameraAnim.SetTrigger ("Shake8");
		}
		if (animation == 9) {
			cameraAnim.SetTrigger ("Shake9");
		}
		if (animation == 10) {
			cameraAnim.SetTrigger ("Shake10");
		}
    }

	//modifier has some important voodoo scaling, actually adjusted by minus itemHeight
	public float GetModifier()
	{
		float itemHeight = currentObject.transform.localScale.y;
		// The raw modifier is the same as in the press loop, but it is then compressed instead of
		// floored: reduction = (1−m)/5, so m = 0.5 gives 0.9 and m = 0 gives 0.8.
		float modifier = (itemHeight - (1f-currentItemLifespan)) / currentItemLifespan;
		float reduction = (1f - modifier)/5f;
		modifier = 1f - reduction;
		return modifier;
	}


	public void SetPressingSpeed()
	{
		// Switches to the new speed only while crushing, and otherwise leaves the speed unchanged;
		// SetPressingSpeedToDefault is the way back.
		if (crushing) 
		{
			pressingSpeed = pressingSpeedNew;
		} 
	}
	public void SetPressingSpeedToDefault()
	{
		pressingSpeed = defaultPressingSpeed;
	}


	public void EnterMainmenuStuff()
	{
		// The main-menu extras (repair animation and incoming mail) stay hidden while the item
		// chooser is open. ExitMainmenuStuff hides them with the argument values swapped.
		if (chooseItemWindow.activeInHierarchy == false) 
		{
			Collection.collectionInstance.FullRepairWholeAnimFunction (1);
			Mail.mailInstance.HideShowIncomingMail (0);
		}
	}

	public void ExitMainmenuStuff()
	{
		Collection.collectionInstance.FullRepairWholeAnimFunction (0);
		Mail.mailInstance.HideShowIncomingMail (1);
	}

	//other menu functions
	public void CollectionOnOff()
	{
		// Opening refreshes the visuals, hides the other windows and the chooser's trend streak,
		// and reopens whichever tab was left active. Each tab method plays its own click, so the
		// click here only plays when no tab matched. Closing returns to the chooser or the menu
		// and shows the trend streak again.
		if (collectionView.activeInHierarchy == false) 
		{
			RefreshAllCollectionsMenuVisuals ();

			currentWindow = "collection";
			if (chooseItemWindow.activeInHierarchy) 
			{
				currentTrendStreakHolder.SetActive(false);
			}
			itemInfoHolder.SetActive(false);
			collectionNewObject.SetActive (false);
			UpdateIapPriceTexts ();
			ExitMainmenuStuff ();
			collectionView.SetActive (true);
			statistics.SetActive (false);
			store.SetActive (false);
			businessWindow.SetActive (false);

			if (collectionTab1.activeInHierarchy) 
			{
				IterateCollectionTabAnimators ("1");
				CollectionTab1 ();
			} else if (collectionTab2.activeInHierarchy) 
			{
				CollectionTab2 ();
				IterateCollectionTabAnimators ("2");
			} else if(collectionTab3.activeInHierarchy)
			{
				CollectionTab3 ();
				IterateCollectionTabAnimators ("3");
			} else if(collectionTab4.activeInHierarchy)
			{
				CollectionTab4 ();
				IterateCollectionTabAnimators ("4");
			} else if(collectionTab5.activeInHierarchy)
			{
				CollectionTab5 ();
				IterateCollectionTabAnimators ("5");
			} else if(collectionTab6.activeInHierarchy)
			{
				CollectionTab6 ();
				IterateCollectionTabAnimators ("6");
			} else if (collectionTabX.activeInHierarchy) 
			{
				CollectionTabX ();
				IterateCollectionTabAnimators ("X");
			}
			else
			{
				SoundManager.soundInstance.ClickSoundFunction ();
			}
			SwitchCurrencyFunction (0, false);

		} else 
		{
			currentWindow = "menu";
			if (chooseItemWindow.activeInHierarchy) 
			{
				currentWindow = "showchooseitem";
			}
			SoundManager.soundInstance.ClickSoundFunction ();
			EnterMainmenuStuff ();
			collectionView.SetActive (false);
			SwitchCurrencyFunction (0, false);
			if (chooseItemWindow.activeInHierarchy) 
			{
				currentTrendStreakHolder.SetActive(true);
			}
		}
		UpdateAllButtonAnimators ();
	} //collection

	/// <summary>
	/// Writes the locked-progress text for tabs 2 to 6 and does nothing for 1 and X. Because the
	/// tab methods call this last, this "CRUSH" wording replaces their "COLLECT" text.
	/// </summary>
	public void IterateCollectionTabAnimators(string activatedTab)
	{
		if (activatedTab == "1") 
		{
		} else if (activatedTab == "2") 
		{
			collection2lockedText.text = "CRUSH " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection2.ToString() + " UNIQUE ITEMS";
		} else if (activatedTab == "3") 
		{
			collection3lockedText.text = "CRUSH " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection3.ToString() + " UNIQUE ITEMS";
		} else if (activatedTab == "4") 
		{
			collection4lockedText.text ="CRUSH " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection4.ToString() + " UNIQUE ITEMS";
		} else if (activatedTab == "5") 
		{
			collection5lockedText.text = "CRUSH " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection5.ToString() + " UNIQUE ITEMS";
		} else if (activatedTab == "6") 
		{
			collection6lockedText.text = "CRUSH " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection6.ToString() + " UNIQUE ITEMS";
		} else if (activatedTab == "X") 
		{
		}
	}

	/// <summary>
	/// Every tab switch follows the same steps: hide the all-collections grid, set the title,
	/// rebuild the collection, then show only this tab's panel, slider and button holder. Tab 1 has
	/// no access check.
	/// </summary>
	public void CollectionTab1()
	{
		allCollections.SetActive (false);
		currentWindow = "collection";
		collectionTitleText.text = "COLLECTION 1";
		RefreshAndBuildCollection (1);
		itemInfoHolder.SetActive (false);
		collection1newObject.SetActive (false);
		SoundManager.soundInstance.ClickSoundFunction ();
		collectionTab2.SetActive (false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(false);
		collectionTab1.SetActive (true);
		collection1slider.gameObject.SetActive (true);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collection1buttonHolder.SetActive (true);
		collection2buttonHolder.SetActive (false);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(false);
		collection1buttonImage.sprite = selectedTab;
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		collectionXslider.gameObject.SetActive(false);
		IterateCollectionTabAnimators ("1");
		collectionSidePipe.SetInteger ("State",1);
	}
	public void CollectionTab2()
	{
		allCollections.SetActive (false);
		collectionTitleText.text = "COLLECTION 2";
		currentWindow = "collection";
		RefreshAndBuildCollection (2);
		collection2newObject.SetActive (false);
		itemInfoHolder.SetActive (false);
		// Runs before hasAccessToCollection2 is read below.
		CheckCollectionAccess ();
		SoundManager.soundInstance.ClickSoundFunction ();
		collectionTab1.SetActive (false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(false);
		collection1buttonHolder.SetActive (false);
		collection2buttonHolder.SetActive (true);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(false);
		collection2buttonImage.sprite = selectedTab;
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		collectionTab2.SetActive (true);
		// Both the items and locked panels are hidden first, so exactly one of them is shown after
		// the access check.
		collectionTab2items.SetActive (false);
		collectionTab2locked.SetActive (false);
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(true);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(false);
		if (hasAccessToCollection2) 
		{
			collectionTab2items.SetActive (true);
			collection2sliderKnob.sprite = sliderHandle;
			collection2slider.enabled = true;
		} else 
		{
			collectionTab2locked.SetActive (true);
			collection2lockedText.text = "COLLECT " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection2.ToString() + " ITEMS TO UNLOCK";
			collection2sliderKnob.sprite = lockedHandle;
			collection2slider.enabled = false;
		}
		IterateCollectionTabAnimators ("2");
		collectionSidePipe.SetInteger ("State",1);
	}
	public void CollectionTab3()
	{
		allCollections.SetActive (false);
		collectionTitleText.text = "COLLECTION 3";
		currentWindow = "collection";
		RefreshAndBuildCollection (3);
		itemInfoHolder.SetActive (false);
		collection3newObject.SetActive (false);
		// Runs before hasAccessToCollection3 is read below.
		CheckCollectionAccess ();
		SoundManager.soundInstance.ClickSoundFunction ();
		collectionTab1.SetActive (false);
		collectionTab2.SetActive (false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(false);
		collection1buttonHolder.SetActive (false);
		collection2buttonHolder.SetActive (false);
		collection3buttonHolder.SetActive(true);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(false);
		collection3buttonImage.sprite = selectedTab;
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		collectionTab3.SetActive (true);
		// The same hide-both-then-show-one step as tab 2, keyed on hasAccessToCollection3.
		collectionTab3items.SetActive (false);
		collectionTab3locked.SetActive (false);
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(true);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(false);
		if (hasAccessToCollection3) 
		{
			collectionTab3items.SetActive (true);
			collection3sliderKnob.sprite = sliderHandle;
			collection3slider.enabled = true;
		} else 
		{
			collectionTab3locked.SetActive (true);
			collection3lockedText.text = "COLLECT " + amountOfCrushedItemsTotalIndependent.ToString() + "/" + limitForCollection3.ToString() + " ITEMS TO UNLOCK";
			collection3sliderKnob.sprite = lockedHandle;
			collection3slider.enabled = false;
		}
		IterateCollectionTabAnimators ("3");
		collectionSidePipe.SetInteger ("State",1);
	}
}
