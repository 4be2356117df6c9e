/*
 * Builds the choose-item screen in one pass: a pool of pickable items is gathered from the
 * unlocked collections, up to five item slots are filled from it, and one to five category trends
 * are shown above them. Slot picks, the trend count and each trend category are saved in
 * PlayerPrefs ("Slot1item" to "Slot5item", "AmountOfTrends", "Trend1" to "Trend5"), so reopening
 * the screen shows the same choice until those keys are cleared or onlyNewItems forces new picks.
 * Saved slot values are positions in allObjects, while the randomSlotNitem fields are positions in
 * eligibleObjects, and the code converts between the two with IndexOf. Each item's crush state is
 * read from the "ItemSave" string, which has one character per allObjects entry. Repeated trend
 * categories start staggered bounce coroutines, and button animators are refreshed at the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
	// this is all the choose items stuff and the related animations
	public void ShowChooseItem(bool resetTrends, bool onlyNewItems)
	{
		// The whole screen setup runs only when Collection.AnyPartIsBroken() returns false.
		// Otherwise the method goes straight to UpdateAllButtonAnimators at the end, leaving
		// windows, slots, trends and saved prefs untouched. resetTrends calls DeleteSavedTrends
		// before any trend key is read. onlyNewItems throws away restored slot picks and narrows
		// the pool to items whose save character is '0' or '1'.
		if (!Collection.AnyPartIsBroken())
		{
			// currentWindow is a plain string tag for the open screen. CheckCollectionAccess is
			// called here, ahead of the hasAccessToCollection flags that are read further down.
			currentWindow = "showchooseitem";
			CheckCollectionAccess();
			chooseItemCurtainImage.sprite = redCurtainSprite;
			chooseItemCurtainRollImage.sprite = redCurtainRollSprite;
			// The streak badge is set only after the tutorial. Categories are tested in the fixed
			// order food, toy, house, explosive, sport, clothing, electronics, and the first
			// in-a-row count above zero picks the flame sprite and number. Example: food 0, toy 3,
			// sport 5 shows the toy flame with "3". When every count is zero the holder is hidden.
			// Before tutorial completion neither object is touched here.
			if (completedTutorial)
			{
				chooseItemTutorialTrends.SetActive(false);
				currentTrendStreakHolder.SetActive(true);
				if (DataCollection.GetIntegerData(DataCollection.itemsFoodCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = foodFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsFoodCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsToyCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = toyFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsToyCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsHouseCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = houseFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsHouseCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsExplosiveCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = explosiveFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsExplosiveCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsSportCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = sportFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsSportCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsClothingCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = clothingFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsClothingCrushesInArow);
				}
				else if (DataCollection.GetIntegerData(DataCollection.itemsElectronicsCrushesInArow) > 0)
				{
					currentTrendStreakFlameImage.sprite = electronicsFlameSprite;
					currentTrendStreakAmountText.text = "" + DataCollection.GetIntegerData(DataCollection.itemsElectronicsCrushesInArow);
				}
				else
				{
					currentTrendStreakHolder.SetActive(false);
				}
			}
			// The press sound is switched on but set straight to zero volume.
			PressSoundsScript.pressSoundsInstance.TurnPressOn();
			PressSoundsScript.pressSoundsInstance.ChangeVolumeDirect(0f);
			// This has to run before the "AmountOfTrends" and "TrendN" keys are read below, or its
			// effect would miss this call's trend setup.
			if (resetTrends == true)
			{
				DeleteSavedTrends();
			}
			rerollButton.SetActive(true);
			// Slot 5 is checked after slot 4, so owning both gives 5. The tutorial then forces 3
			// over either. If neither purchase flag is set after the tutorial, the field keeps
			// whatever value it already held.
			if (hasPurchasedItemSlot4 == true)
			{
				amountOfItemsToBeShown = 4;
			}
			if (hasPurchasedItemSlot5 == true)
			{
				amountOfItemsToBeShown = 5;
			}
			if (completedTutorial == false)
			{
				amountOfItemsToBeShown = 3;
			}
			if (amountOfItemsToBeShown >= 5)
			{
				rerollButton.SetActive(true);
			}
			// The sound gets the same amount + 1 that AnimSlots receives below, before AnimSlots
			// is capped at 5.
			SoundManager.soundInstance.ItemSlotAppearSoundFunction(amountOfItemsToBeShown + 1);
			gameInstance.SwitchCurrencyFunction(1, false);
			// The pool is rebuilt on every call. Collection 1 is always included, and collections
			// 2 to 6 only when their access flag is set. Its order matters because every
			// randomSlotNitem value is a position in this list.
			eligibleObjects.Clear();
			itemsToBeRemovedFromEligible.Clear();
			int n = amountOfCrushedItemsTotal;
			foreach (GameObject currentObject in col1objects)
			{
				eligibleObjects.Add(currentObject);
			}
			if (hasAccessToCollection2 == true)
			{
				foreach (GameObject currentObject in col2objects)
				{
					eligibleObjects.Add(currentObject);
				}
			}
			if (hasAccessToCollection3 == true)
			{
				foreach (GameObject currentObject in col3objects)
				{
					eligibleObjects.Add(currentObject);
				}
			}
			if (hasAccessToCollection4 == true)
			{
				foreach (GameObject currentObject in col4objects)
				{
					eligibleObjects.Add(currentObject);
				}
			}
			if (hasAccessToCollection5 == true)
			{
				foreach (GameObject currentObject in col5objects)
				{
					eligibleObjects.Add(currentObject);
				}
			}
			if (hasAccessToCollection6 == true)
			{
				foreach (GameObject currentObject in col6objects)
				{
					eligibleObjects.Add(currentObject);
				}
			}
			// A saved value is an allObjects index, and it is turned into a position in
			// eligibleObjects. List.IndexOf returns -1 when the item is absent, so an item saved
			// from a collection that is no longer in the pool counts as an empty slot and is
			// re-rolled further down. Example: Slot1item = 42 and allObjects[42] sits at position
			// 7 of the pool, so randomSlot1item = 7.
			if (PlayerPrefs.HasKey("Slot1item"))
			{
				randomSlot1item = eligibleObjects.IndexOf(allObjects[PlayerPrefs.GetInt("Slot1item")]);
			}
			else
			{
				randomSlot1item = -1;
			}
			if (PlayerPrefs.HasKey("Slot2item"))
			{
				randomSlot2item = eligibleObjects.IndexOf(allObjects[PlayerPrefs.GetInt("Slot2item")]);
			}
			else
			{
				randomSlot2item = -1;
			}
			if (PlayerPrefs.HasKey("Slot3item"))
			{
				randomSlot3item = eligibleObjects.IndexOf(allObjects[PlayerPrefs.GetInt("Slot3item")]);
			}
			else
			{
				randomSlot3item = -1;
			}
			if (PlayerPrefs.HasKey("Slot4item"))
			{
				randomSlot4item = eligibleObjects.IndexOf(allObjects[PlayerPrefs.GetInt("Slot4item")]);
			}
			else
			{
				randomSlot4item = -1;
			}
			if (PlayerPrefs.HasKey("Slot5item"))
			{
				randomSlot5item = eligibleObjects.IndexOf(allObjects[PlayerPrefs.GetInt("Slot5item")]);
			}
			else
			{
				randomSlot5item = -1;
			}
			// Clearing every restored pick makes every visible slot roll anew. It also means no
			// index can point into the pool from before it is filtered just below.
			if (onlyNewItems == true)
			{
				randomSlot1item = -1;
				randomSlot2item = -1;
				randomSlot3item = -1;
				randomSlot4item = -1;
				randomSlot5item = -1;
			}
			// Items whose save character is '0' or '1' (shown below as not found and uncrushed)
			// stay. Any other character queues the item for removal. Without an "ItemSave" key
			// nothing is queued. Removal goes through a second list because removing from
			// eligibleObjects inside its own foreach would throw.
			if (onlyNewItems == true)
			{
				foreach (GameObject currentObject in eligibleObjects)
				{
					if (PlayerPrefs.HasKey("ItemSave"))
					{
						int itemListIndex = allObjects.IndexOf(currentObject);
						string itemSaveString = PlayerPrefs.GetString("ItemSave");
						if (itemSaveString[itemListIndex] == '1' || itemSaveString[itemListIndex] == '0')
						{
							continue;
						}
						else
						{
							itemsToBeRemovedFromEligible.Add(currentObject);
						}
					}
				}
				// If every item is queued, the pool is left whole so the random picks below still
				// have something to choose from. Example: 30 eligible items that are all crushed
				// stay at 30.
				if (itemsToBeRemovedFromEligible.Count != eligibleObjects.Count)
				{
					foreach (GameObject currentObject in itemsToBeRemovedFromEligible)
					{
						eligibleObjects.Remove(currentObject);
					}
				}
				else
				{
				}

			}

			wallDarkener.SetInteger("State", 1);
			cameraHolderAnim.SetInteger("State", 10);

			ExitMainmenuStuff();

			// All five trend codes are cleared and their objects hidden. Only the first
			// amountOfTrends objects are turned back on below.
			trend1int = 0;
			trend2int = 0;
			trend3int = 0;
			trend4int = 0;
			trend5int = 0;
			trend1object.SetActive(false);
			trend2object.SetActive(false);
			trend3object.SetActive(false);
			trend4object.SetActive(false);
			trend5object.SetActive(false);

			//reset
			int foodAmount = 0;
			int sportAmount = 0;
			int toyAmount = 0;
			int clothingAmount = 0;
			int electronicsAmount = 0;
			int explAmount = 0;
			int houseAmount = 0;

			// Integer Random.Range excludes its maximum, so numberPick is 1 to 100. That gives 1
			// trend 15%, 2 trends 19%, 3 trends 37%, 4 trends 18% and 5 trends 11%.
			int numberPick = UnityEngine.Random.Range(1, 101);
			if (numberPick >= 1 && numberPick <= 15)
			{
				amountOfTrends = 1;
			}
			if (numberPick >= 16 && numberPick <= 34)
			{
				amountOfTrends = 2;
			}
			if (numberPick >= 35 && numberPick <= 71)
			{
				amountOfTrends = 3;
			}
			if (numberPick >= 72 && numberPick <= 89)
			{
				amountOfTrends = 4;
			}
			if (numberPick >= 90 && numberPick <= 100)
			{
				amountOfTrends = 5;
			}

			// A saved count replaces the fresh roll, which is still drawn but thrown away. Without
			// a saved count the roll is stored, so the count stays fixed across openings until the
			// key is gone.
			if (PlayerPrefs.HasKey("AmountOfTrends"))
			{
				amountOfTrends = PlayerPrefs.GetInt("AmountOfTrends");
			}
			else
			{
				PlayerPrefs.SetInt("AmountOfTrends", amountOfTrends);
			}

			// The tutorial override comes after the save, so the stored value is still the random
			// roll and takes effect once the tutorial is done.
			if (completedTutorial == false)
			{
				amountOfTrends = 2;
			}


			// Trend codes map 1 food, 2 explosive, 3 house, 4 toy, 5 sport, 6 clothing, 7
			// electronics, and Range(1, 8) yields 1 to 7. Each trend reuses its saved "TrendN"
			// value or rolls and saves one. In the tutorial, trend 1 is fixed to 7 (electronics)
			// and not saved.
			if (amountOfTrends >= 1)
			{
				trend1object.SetActive(true);
				if (completedTutorial == true)
				{
					if (!PlayerPrefs.HasKey("Trend1"))
					{
						trend1int = UnityEngine.Random.Range(1, 8);
						PlayerPrefs.SetInt("Trend1", trend1int);
					}
					else
					{
						trend1int = PlayerPrefs.GetInt("Trend1");
					}
				}
				else
				{
					trend1int = 7;
				}
				if (trend1int == 1)
				{
					trend1image.sprite = foodCategorySprite;
					foodAmount++;
				}
				else if (trend1int == 2)
				{
					trend1image.sprite = explosiveCategorySprite;
					explAmount++;
				}
				else if (trend1int == 3)
				{
					trend1image.sprite = houseCategorySprite;
					houseAmount++;
				}
				else if (trend1int == 4)
				{
					trend1image.sprite = toyCategorySprite;
					toyAmount++;
				}
				else if (trend1int == 5)
				{
					trend1image.sprite = sportCategorySprite;
					sportAmount++;
				}
				else if (trend1int == 6)
				{
					trend1image.sprite = clothingCategorySprite;
					clothingAmount++;
				}
				else if (trend1int == 7)
				{
					trend1image.sprite = electronicsCategorySprite;
					electronicsAmount++;
				}
			}

			// Each trend is rolled on its own, so trend 2 may repeat trend 1's category. In the
			// tutorial it is fixed to 4 (toy), again without saving.
			if (amountOfTrends >= 2)
			{
				trend2object.SetActive(true);
				if (completedTutorial == true)
				{
					if (!PlayerPrefs.HasKey("Trend2"))
					{
						trend2int = UnityEngine.Random.Range(1, 8);
						PlayerPrefs.SetInt("Trend2", trend2int);
					}
					else
					{
						trend2int = PlayerPrefs.GetInt("Trend2");
					}
				}
				else
				{
					trend2int = 4;
				}
				if (trend2int == 1)
				{
					trend2image.sprite = foodCategorySprite;
					foodAmount++;
				}
				else if (trend2int == 2)
				{
					trend2image.sprite = explosiveCategorySprite;
					explAmount++;
				}
				else if (trend2int == 3)
				{
					trend2image.sprite = houseCategorySprite;
					houseAmount++;
				}
				else if (trend2int == 4)
				{
					trend2image.sprite = toyCategorySprite;
					toyAmount++;
				}
				else if (trend2int == 5)
				{
					trend2image.sprite = sportCategorySprite;
					sportAmount++;
				}
				else if (trend2int == 6)
				{
					trend2image.sprite = clothingCategorySprite;
					clothingAmount++;
				}
				else if (trend2int == 7)
				{
					trend2image.sprite = electronicsCategorySprite;
					electronicsAmount++;
				}
			}

			// Trends 3 to 5 skip the tutorial check because the tutorial's amountOfTrends of 2
			// never reaches them.
			if (amountOfTrends >= 3)
			{
				trend3object.SetActive(true);
				if (!PlayerPrefs.HasKey("Trend3"))
				{
					trend3int = UnityEngine.Random.Range(1, 8);
					PlayerPrefs.SetInt("Trend3", trend3int);
				}
				else
				{
					trend3int = PlayerPrefs.GetInt("Trend3");
				}
				if (trend3int == 1)
				{
					trend3image.sprite = foodCategorySprite;
					foodAmount++;
				}
				else if (trend3int == 2)
				{
					trend3image.sprite = explosiveCategorySprite;
					explAmount++;
				}
				else if (trend3int == 3)
				{
					trend3image.sprite = houseCategorySprite;
					houseAmount++;
				}
				else if (trend3int == 4)
				{
					trend3image.sprite = toyCategorySprite;
					toyAmount++;
				}
				else if (trend3int == 5)
				{
					trend3image.sprite = sportCategorySprite;
					sportAmount++;
				}
				else if (trend3int == 6)
				{
					trend3image.sprite = clothingCategorySprite;
					clothingAmount++;
				}
				else if (trend3int == 7)
				{
					trend3image.sprite = electronicsCategorySprite;
					electronicsAmount++;
				}
			}

			if (amountOfTrends >= 4)
			{
				trend4object.SetActive(true);
				if (!PlayerPrefs.HasKey("Trend4"))
				{
					trend4int = UnityEngine.Random.Range(1, 8);
					PlayerPrefs.SetInt("Trend4", trend4int);
				}
				else
				{
					trend4int = PlayerPrefs.GetInt("Trend4");
				}
				if (trend4int == 1)
				{
					trend4image.sprite = foodCategorySprite;
					foodAmount++;
				}
				else if (trend4int == 2)
				{
					trend4image.sprite = explosiveCategorySprite;
					explAmount++;
				}
				else if (trend4int == 3)
				{
					trend4image.sprite = houseCategorySprite;
					houseAmount++;
				}
				else if (trend4int == 4)
				{
					trend4image.sprite = toyCategorySprite;
					toyAmount++;
				}
				else if (trend4int == 5)
				{
					trend4image.sprite = sportCategorySprite;
					sportAmount++;
				}
				else if (trend4int == 6)
				{
					trend4image.sprite = clothingCategorySprite;
					clothingAmount++;
				}
				else if (trend4int == 7)
				{
					trend4image.sprite = electronicsCategorySprite;
					electronicsAmount++;
				}
			}

			if (amountOfTrends >= 5)
			{
				trend5object.SetActive(true);
				if (!PlayerPrefs.HasKey("Trend5"))
				{
					trend5int = UnityEngine.Random.Range(1, 8);
					PlayerPrefs.SetInt("Trend5", trend5int);
				}
				else
				{
					trend5int = PlayerPrefs.GetInt("Trend5");
				}
				if (trend5int == 1)
				{
					trend5image.sprite = foodCategorySprite;
					foodAmount++;
				}
				else if (trend5int == 2)
				{
					trend5image.sprite = explosiveCategorySprite;
					explAmount++;
				}
				else if (trend5int == 3)
				{
					trend5image.sprite = houseCategorySprite;
					houseAmount++;
				}
				else if (trend5int == 4)
				{
					trend5image.sprite = toyCategorySprite;
					toyAmount++;
				}
				else if (trend5int == 5)
				{
					trend5image.sprite = sportCategorySprite;
					sportAmount++;
				}
				else if (trend5int == 6)
				{
					trend5image.sprite = clothingCategorySprite;
					clothingAmount++;
				}
				else if (trend5int == 7)
				{
					trend5image.sprite = electronicsCategorySprite;
					electronicsAmount++;
				}
			}

			// Every trend bar animator is set back to State 0 first, so only categories that
			// repeat in this setup get bounces started below.
			foreach (Image currentImage in trendBarCategoryImages)
			{
				currentImage.gameObject.GetComponent<Animator>().SetInteger("State", 0);
			}
			// For each category counted more than once, every image in trendBarCategoryImages
			// whose sprite is that category gets a BounceTrendImages coroutine with the count and
			// a delay that grows by 0.1 per matching image. Example: trends food, toy, food give
			// the two food images (2, 0.1) and (2, 0.2), and toy, counted once, gets none.
			// Matching is by sprite reference only.
			float bounceStagger = 0.1f;
			if (foodAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == foodCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), foodAmount, currentBounceStagger));
					}
				}
			}

			if (explAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == explosiveCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), explAmount, currentBounceStagger));
					}
				}
			}

			if (houseAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == houseCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), houseAmount, currentBounceStagger));
					}
				}
			}


			if (sportAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == sportCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), sportAmount, currentBounceStagger));
					}
				}
			}

			if (electronicsAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == electronicsCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), electronicsAmount, currentBounceStagger));
					}
				}
			}

			if (toyAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == toyCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), toyAmount, currentBounceStagger));
					}
				}
			}

			if (clothingAmount > 1)
			{
				float currentBounceStagger = 0f;
				foreach (Image currentImage in trendBarCategoryImages)
				{
					if (currentImage.sprite == clothingCategorySprite)
					{
						currentBounceStagger += bounceStagger;
						StartCoroutine(BounceTrendImages(currentImage.gameObject.GetComponent<Animator>(), clothingAmount, currentBounceStagger));
					}
				}
			}

			// SetActive(true) on an already active object does nothing, so an open curtain has its
			// animator State set to 0 first. A newly activated curtain keeps its animator as it
			// is.
			if (showChooseItemCurtainObject.activeInHierarchy)
			{
				chooseItemsUIcurtainAnim.SetInteger("State", 0);
			}
			showChooseItemCurtainObject.SetActive(true);

			// Other windows are closed and all five slots are hidden, so only the amount branches
			// below decide which slots come on.
			playButton.SetActive(false);
			chooseItemWindow.SetActive(true);
			store.SetActive(false);
			statistics.SetActive(false);
			collectionView.SetActive(false);
			businessWindow.SetActive(false);
			itemSlot1.SetActive(false);
			itemSlot2.SetActive(false);
			itemSlot3.SetActive(false);
			itemSlot4.SetActive(false);
			itemSlot5.SetActive(false);

			// AnimSlots is amount + 1 capped at 5. Example: 4 gives 5, and 5 gives 6 clamped to 5.
			itemSlotsAnimator.SetInteger("AnimSlots", amountOfItemsToBeShown + 1);
			if (itemSlotsAnimator.GetInteger("AnimSlots") > 5)
			{
				itemSlotsAnimator.SetInteger("AnimSlots", 5);
			}
			// An amount of N turns on N + 1 slots, up to five. 1 shows slots 1 and 2, 3 shows
			// slots 1 to 4, and 4 or 5 show all five. The extra slot is a placeholder, filled in
			// the else branches below. Any value outside 1 to 5 leaves every slot hidden, and all
			// fill blocks are skipped.
			if (amountOfItemsToBeShown == 1)
			{
				itemSlot1.SetActive(true);
				itemSlot2.SetActive(true);
				itemSlot3.SetActive(false);
				itemSlot4.SetActive(false);
				itemSlot5.SetActive(false);
			}
			if (amountOfItemsToBeShown == 2)
			{
				itemSlot1.SetActive(true);
				itemSlot2.SetActive(true);
				itemSlot3.SetActive(true);
				itemSlot4.SetActive(false);
				itemSlot5.SetActive(false);
			}
			if (amountOfItemsToBeShown == 3)
			{
				itemSlot1.SetActive(true);
				itemSlot2.SetActive(true);
				itemSlot3.SetActive(true);
				itemSlot4.SetActive(true);
				itemSlot5.SetActive(false);
			}
			if (amountOfItemsToBeShown == 4)
			{
				itemSlot1.SetActive(true);
				itemSlot2.SetActive(true);
				itemSlot3.SetActive(true);
				itemSlot4.SetActive(true);
				itemSlot5.SetActive(true);
			}
			if (amountOfItemsToBeShown == 5)
			{
				itemSlot1.SetActive(true);
				itemSlot2.SetActive(true);
				itemSlot3.SetActive(true);
				itemSlot4.SetActive(true);
				itemSlot5.SetActive(true);
			}

			// Slots are filled only when active. A -1 index rolls across the whole pool,
			// separately for each slot, so two slots can show the same item. The tutorial uses
			// fixed pool positions instead. The allObjects index is saved so this item comes back
			// on the next opening.
			if (itemSlot1.activeInHierarchy)
			{
				if (randomSlot1item == -1)
				{
					randomSlot1item = UnityEngine.Random.Range(0, eligibleObjects.Count);
					if (completedTutorial == false)
					{
						randomSlot1item = 9;
					}
					PlayerPrefs.SetInt("Slot1item", allObjects.IndexOf(eligibleObjects[randomSlot1item]));
				}

				// The item image is the slot's first child's first child, sized to the full pixel
				// size of the sprite's texture. The slot's second child is the category background
				// that gets tinted.
				Image slot1item = itemSlot1.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
				slot1item.sprite = eligibleObjects[randomSlot1item].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
				slot1item.rectTransform.sizeDelta = new Vector2(slot1item.sprite.texture.width, slot1item.sprite.texture.height);
				Image slot1color = itemSlot1.transform.GetChild(1).GetComponent<Image>();


				// The tint comes from the name tags "TR1" to "TR9", tested in that order, and the
				// first match picks categoryColors[n]. A name with no tag gets categoryColors[0],
				// and currentSlot1trend is not assigned, so it keeps its earlier value.
				if (eligibleObjects[randomSlot1item].name.Contains("TR1"))
				{
					slot1color.color = categoryColors[1];
					currentSlot1trend = 1;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR2"))
				{
					slot1color.color = categoryColors[2];
					currentSlot1trend = 2;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR3"))
				{
					slot1color.color = categoryColors[3];
					currentSlot1trend = 3;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR4"))
				{
					slot1color.color = categoryColors[4];
					currentSlot1trend = 4;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR5"))
				{
					slot1color.color = categoryColors[5];
					currentSlot1trend = 5;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR6"))
				{
					slot1color.color = categoryColors[6];
					currentSlot1trend = 6;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR7"))
				{
					slot1color.color = categoryColors[7];
					currentSlot1trend = 7;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR8"))
				{
					slot1color.color = categoryColors[8];
					currentSlot1trend = 8;
				}
				else if (eligibleObjects[randomSlot1item].name.Contains("TR9"))
				{
					slot1color.color = categoryColors[9];
					currentSlot1trend = 9;
				}
				else
				{
					slot1color.color = categoryColors[0];
				}

				// Crush state is read from the item's save character: '0' is not found, '1' is
				// uncrushed and any other character is crushed. A missing "ItemSave" key also
				// counts as not found.
				if (PlayerPrefs.HasKey("ItemSave"))
				{
					int itemListIndex = allObjects.IndexOf(eligibleObjects[randomSlot1item]);
					string itemSaveString = PlayerPrefs.GetString("ItemSave");
					if (itemSaveString[itemListIndex] == '0')
					{
						slot1item.color = notFoundItemColor;
					}
					else if (itemSaveString[itemListIndex] == '1')
					{
						slot1item.color = unCrushedItemColor;
					}
					else
					{
						slot1item.color = crushedItemColor;
					}
				}
				else
				{
					slot1item.color = notFoundItemColor;
				}
			}

			// Slot 2 is filled the same way as slot 1, with tutorial pool position 10.
			if (itemSlot2.activeInHierarchy)
			{
				if (randomSlot2item == -1)
				{
					randomSlot2item = UnityEngine.Random.Range(0, eligibleObjects.Count);
					if (completedTutorial == false)
					{
						randomSlot2item = 10;
					}
					PlayerPrefs.SetInt("Slot2item", allObjects.IndexOf(eligibleObjects[randomSlot2item]));
				}

				// In a cheat build after the tutorial, forcedSlot2item (an allObjects index)
				// replaces the shown item for this call only, then resets to -1. The saved
				// "Slot2item" key is not updated, so the next opening shows the saved pick again.
				if (thisIsCheatBuild && completedTutorial && forcedSlot2item >= 0)
				{
					randomSlot2item = eligibleObjects.IndexOf(allObjects[forcedSlot2item].gameObject);
					forcedSlot2item = -1;
				}

				Image slot2item = itemSlot2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
				slot2item.sprite = eligibleObjects[randomSlot2item].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
				slot2item.rectTransform.sizeDelta = new Vector2(slot2item.sprite.texture.width, slot2item.sprite.texture.height);
				Image slot2color = itemSlot2.transform.GetChild(1).GetComponent<Image>();


				if (eligibleObjects[randomSlot2item].name.Contains("TR1"))
				{
					slot2color.color = categoryColors[1];
					currentSlot2trend = 1;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR2"))
				{
					slot2color.color = categoryColors[2];
					currentSlot2trend = 2;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR3"))
				{
					slot2color.color = categoryColors[3];
					currentSlot2trend = 3;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR4"))
				{
					slot2color.color = categoryColors[4];
					currentSlot2trend = 4;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR5"))
				{
					slot2color.color = categoryColors[5];
					currentSlot2trend = 5;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR6"))
				{
					slot2color.color = categoryColors[6];
					currentSlot2trend = 6;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR7"))
				{
					slot2color.color = categoryColors[7];
					currentSlot2trend = 7;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR8"))
				{
					slot2color.color = categoryColors[8];
					currentSlot2trend = 8;
				}
				else if (eligibleObjects[randomSlot2item].name.Contains("TR9"))
				{
					slot2color.color = categoryColors[9];
					currentSlot2trend = 9;
				}
				else
				{
					slot2color.color = categoryColors[0];
				}

				if (PlayerPrefs.HasKey("ItemSave"))
				{
					int itemListIndex = allObjects.IndexOf(eligibleObjects[randomSlot2item]);
					string itemSaveString = PlayerPrefs.GetString("ItemSave");
					if (itemSaveString[itemListIndex] == '0')
					{
						slot2item.color = notFoundItemColor;
					}
					else if (itemSaveString[itemListIndex] == '1')
					{
						slot2item.color = unCrushedItemColor;
					}
					else
					{
						slot2item.color = crushedItemColor;
					}
				}
				else
				{
					slot2item.color = notFoundItemColor;
				}
			}

			// Slot 3 is active for amounts 2 to 5. It gets a real item only from 3 up; at 2 it is
			// the extra placeholder slot.
			if (itemSlot3.activeInHierarchy)
			{
				if (amountOfItemsToBeShown >= 3)
				{
					if (randomSlot3item == -1)
					{
						randomSlot3item = UnityEngine.Random.Range(0, eligibleObjects.Count);
						if (completedTutorial == false)
						{
							randomSlot3item = 3;
						}
						PlayerPrefs.SetInt("Slot3item", allObjects.IndexOf(eligibleObjects[randomSlot3item]));
					}

					Image slot3item = itemSlot3.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot3item.sprite = eligibleObjects[randomSlot3item].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
					slot3item.rectTransform.sizeDelta = new Vector2(slot3item.sprite.texture.width, slot3item.sprite.texture.height);
					Image slot3color = itemSlot3.transform.GetChild(1).GetComponent<Image>();


					if (eligibleObjects[randomSlot3item].name.Contains("TR1"))
					{
						slot3color.color = categoryColors[1];
						currentSlot3trend = 1;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR2"))
					{
						slot3color.color = categoryColors[2];
						currentSlot3trend = 2;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR3"))
					{
						slot3color.color = categoryColors[3];
						currentSlot3trend = 3;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR4"))
					{
						slot3color.color = categoryColors[4];
						currentSlot3trend = 4;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR5"))
					{
						slot3color.color = categoryColors[5];
						currentSlot3trend = 5;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR6"))
					{
						slot3color.color = categoryColors[6];
						currentSlot3trend = 6;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR7"))
					{
						slot3color.color = categoryColors[7];
						currentSlot3trend = 7;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR8"))
					{
						slot3color.color = categoryColors[8];
						currentSlot3trend = 8;
					}
					else if (eligibleObjects[randomSlot3item].name.Contains("TR9"))
					{
						slot3color.color = categoryColors[9];
						currentSlot3trend = 9;
					}
					else
					{
						slot3color.color = categoryColors[0];
					}

					if (PlayerPrefs.HasKey("ItemSave"))
					{
						int itemListIndex = allObjects.IndexOf(eligibleObjects[randomSlot3item]);
						string itemSaveString = PlayerPrefs.GetString("ItemSave");
						if (itemSaveString[itemListIndex] == '0')
						{
							slot3item.color = notFoundItemColor;
						}
						else if (itemSaveString[itemListIndex] == '1')
						{
							slot3item.color = unCrushedItemColor;
						}
						else
						{
							slot3item.color = crushedItemColor;
						}
					}
					else
					{
						slot3item.color = notFoundItemColor;
					}
				}
				else
				{
					// The placeholder shows plusSprite in the crushed tint at twice its texture
					// size.
					Image slot3item = itemSlot3.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot3item.sprite = plusSprite;
					slot3item.color = crushedItemColor;
					slot3item.rectTransform.sizeDelta = new Vector2(slot3item.sprite.texture.width * 2, slot3item.sprite.texture.height * 2);
				}
			}


			// Slot 4 is active for amounts 3 to 5. A filled slot hides spot4reroll. The tutorial
			// amount of 3 makes this the placeholder, so the tutorial index 3 here is not reached
			// then.
			if (itemSlot4.activeInHierarchy)
			{
				if (amountOfItemsToBeShown >= 4)
				{
					if (randomSlot4item == -1)
					{
						randomSlot4item = UnityEngine.Random.Range(0, eligibleObjects.Count);
						if (completedTutorial == false)
						{
							randomSlot4item = 3;
						}
						PlayerPrefs.SetInt("Slot4item", allObjects.IndexOf(eligibleObjects[randomSlot4item]));
					}

					Image slot4item = itemSlot4.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot4item.sprite = eligibleObjects[randomSlot4item].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
					slot4item.rectTransform.sizeDelta = new Vector2(slot4item.sprite.texture.width, slot4item.sprite.texture.height);
					spot4reroll.SetActive(false);
					Image slot4color = itemSlot4.transform.GetChild(1).GetComponent<Image>();

					if (eligibleObjects[randomSlot4item].name.Contains("TR1"))
					{
						slot4color.color = categoryColors[1];
						currentSlot4trend = 1;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR2"))
					{
						slot4color.color = categoryColors[2];
						currentSlot4trend = 2;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR3"))
					{
						slot4color.color = categoryColors[3];
						currentSlot4trend = 3;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR4"))
					{
						slot4color.color = categoryColors[4];
						currentSlot4trend = 4;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR5"))
					{
						slot4color.color = categoryColors[5];
						currentSlot4trend = 5;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR6"))
					{
						slot4color.color = categoryColors[6];
						currentSlot4trend = 6;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR7"))
					{
						slot4color.color = categoryColors[7];
						currentSlot4trend = 7;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR8"))
					{
						slot4color.color = categoryColors[8];
						currentSlot4trend = 8;
					}
					else if (eligibleObjects[randomSlot4item].name.Contains("TR9"))
					{
						slot4color.color = categoryColors[9];
						currentSlot4trend = 9;
					}
					else
					{
						slot4color.color = categoryColors[0];
					}

					if (PlayerPrefs.HasKey("ItemSave"))
					{
						int itemListIndex = allObjects.IndexOf(eligibleObjects[randomSlot4item]);
						string itemSaveString = PlayerPrefs.GetString("ItemSave");
						if (itemSaveString[itemListIndex] == '0')
						{
							slot4item.color = notFoundItemColor;
						}
						else if (itemSaveString[itemListIndex] == '1')
						{
							slot4item.color = unCrushedItemColor;
						}
						else
						{
							slot4item.color = crushedItemColor;
						}
					}
					else
					{
						slot4item.color = notFoundItemColor;
					}
				}
				else
				{
					// The empty placeholder has no sprite and uses emptyColor, with spot4reroll
					// shown in its place.
					Image slot4item = itemSlot4.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot4item.sprite = null;
					slot4item.color = emptyColor;
					spot4reroll.SetActive(true);
				}
			}


			// Slot 5 is active only for amounts 4 and 5. At 4 it is the empty placeholder with
			// spot5reroll shown, and at 5 it is filled like the other slots.
			if (itemSlot5.activeInHierarchy)
			{
				if (amountOfItemsToBeShown >= 5)
				{
					if (randomSlot5item == -1)
					{
						randomSlot5item = UnityEngine.Random.Range(0, eligibleObjects.Count);
						if (completedTutorial == false)
						{
							randomSlot5item = 3;
						}
						PlayerPrefs.SetInt("Slot5item", allObjects.IndexOf(eligibleObjects[randomSlot5item]));
					}

					Image slot5item = itemSlot5.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot5item.sprite = eligibleObjects[randomSlot5item].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
					slot5item.rectTransform.sizeDelta = new Vector2(slot5item.sprite.texture.width, slot5item.sprite.texture.height);
					spot5reroll.SetActive(false);
					Image slot5color = itemSlot5.transform.GetChild(1).GetComponent<Image>();


					if (eligibleObjects[randomSlot5item].name.Contains("TR1"))
					{
						slot5color.color = categoryColors[1];
						currentSlot5trend = 1;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR2"))
					{
						slot5color.color = categoryColors[2];
						currentSlot5trend = 2;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR3"))
					{
						slot5color.color = categoryColors[3];
						currentSlot5trend = 3;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR4"))
					{
						slot5color.color = categoryColors[4];
						currentSlot5trend = 4;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR5"))
					{
						slot5color.color = categoryColors[5];
						currentSlot5trend = 5;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR6"))
					{
						slot5color.color = categoryColors[6];
						currentSlot5trend = 6;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR7"))
					{
						slot5color.color = categoryColors[7];
						currentSlot5trend = 7;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR8"))
					{
						slot5color.color = categoryColors[8];
						currentSlot5trend = 8;
					}
					else if (eligibleObjects[randomSlot5item].name.Contains("TR9"))
					{
						slot5color.color = categoryColors[9];
						currentSlot5trend = 9;
					}
					else
					{
						slot5color.color = categoryColors[0];
					}

					if (PlayerPrefs.HasKey("ItemSave"))
					{
						int itemListIndex = allObjects.IndexOf(eligibleObjects[randomSlot5item]);
						string itemSaveString = PlayerPrefs.GetString("ItemSave");
						if (itemSaveString[itemListIndex] == '0')
						{
							slot5item.color = notFoundItemColor;
						}
						else if (itemSaveString[itemListIndex] == '1')
						{
							slot5item.color = unCrushedItemColor;
						}
						else
						{
							slot5item.color = crushedItemColor;
						}
					}
					else
					{
						slot5item.color = notFoundItemColor;
					}
				}
				else
				{
					Image slot5item = itemSlot5.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
					slot5item.sprite = null;
					slot5item.color = emptyColor;
					spot5reroll.SetActive(true);
				}
			}
			playButton.SetActive(false);
			chooseItemWindow.SetActive(true);
		}
		else
		{
		}
		// This runs in both branches, so button animators are refreshed even when the screen was
		// not built because a part is broken.
		UpdateAllButtonAnimators();

	}


}
