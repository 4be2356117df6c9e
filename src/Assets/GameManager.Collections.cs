/*
 * Builds and switches the collection screens: one grid of item slots per collection (1 to 6 plus
 * the X collab set), an overview page of progress corners, and the unlock state of collections 2
 * to 6. BuildObjectLists sorts allObjects into per-collection lists. RefreshAndBuildCollection
 * then turns one list, or all of them, into slot icons coloured from the ItemSave PlayerPrefs
 * string, and it counts crushed items. Only a full build (argument 0) copies those counts into the
 * *independent fields. CheckCollectionAccess and RefreshAllCollectionsMenuVisuals read those
 * fields, and the tab methods read the resulting access flags.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour {
	/// <summary>
	/// Switches the screen to collection 4. It rebuilds that grid, hides every other tab, slider
	/// and button holder, and shows either the items or a locked panel depending on
	/// hasAccessToCollection4. CollectionTab5 and CollectionTab6 follow the same steps for their
	/// own collections.
	/// </summary>
	public void CollectionTab4() {
		// Hiding the overview grid first keeps the overview page and a single-collection tab from
		// being visible together.
		allCollections.SetActive(false);
		collectionTitleText.text = "COLLECTION 4";
		currentWindow = "collection";
		// Rebuilding here replaces this tab's slots with fresh ones. A partial build only updates
		// the non-independent counters, so the unlock check below still uses the totals from the
		// last full build.
		RefreshAndBuildCollection(4);
		itemInfoHolder.SetActive(false);
		
		collection4newObject.SetActive(false);
		
		// The access flags must be current before the hasAccessToCollection4 branch below reads
		// them. They are derived from amountOfCrushedItemsTotalIndependent, not from this tab's
		// own count.
		CheckCollectionAccess();
		
		SoundManager.soundInstance.ClickSoundFunction();
		
		collectionTab1.SetActive(false);
		collectionTab2.SetActive(false);
		collectionTab3.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(false);
		
		collection1buttonHolder.SetActive(false);
		collection2buttonHolder.SetActive(false);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(true);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(false);
		
		// Only this tab's button and the grid button are given sprites here. The other tab buttons
		// keep whatever sprite they already had.
		collection4buttonImage.sprite = selectedTab;
		
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		
		collectionTab4.SetActive(true);
		
		// Both the items panel and the locked panel are turned off first, so exactly one of them
		// is switched back on by the branch below.
		collectionTab4items.SetActive(false);
		collectionTab4locked.SetActive(false);
		
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(true);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(false);
		
		// When unlocked, the slider gets the normal handle and is enabled. When locked, it shows
		// the locked handle and is disabled, so the grid cannot be scrolled.
		if (hasAccessToCollection4) {
			collectionTab4items.SetActive(true);
			collection4sliderKnob.sprite = sliderHandle;
			collection4slider.enabled = true;
		}
		else {
			collectionTab4locked.SetActive(true);
			// Shows overall progress against this collection's threshold. For example, a total of
			// 37 and a limit of 60 reads "COLLECT 37/60 ITEMS TO UNLOCK".
			collection4lockedText.text = "COLLECT "+amountOfCrushedItemsTotalIndependent+"/"+limitForCollection4+" ITEMS TO UNLOCK";
			collection4sliderKnob.sprite = lockedHandle;
			collection4slider.enabled = false;
		}
		
		IterateCollectionTabAnimators("4");
		
		// Animator integer parameter: every single-collection tab sets State to 1, and
		// OpenAllCollections sets it back to 0.
		collectionSidePipe.SetInteger("State", 1);
	}
	
	public void CollectionTab5() {
		allCollections.SetActive(false);
		collectionTitleText.text = "COLLECTION 5";
		currentWindow = "collection";
		RefreshAndBuildCollection(5);
		itemInfoHolder.SetActive(false);
		
		collection5newObject.SetActive(false);
		
		CheckCollectionAccess();
		SoundManager.soundInstance.ClickSoundFunction();
		
		collectionTab1.SetActive(false);
		collectionTab2.SetActive(false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(false);
		
		collection1buttonHolder.SetActive(false);
		collection2buttonHolder.SetActive(false);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(true);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(false);
		
		collection5buttonImage.sprite = selectedTab;
		
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		
		collectionTab5.SetActive(true);
		
		collectionTab5items.SetActive(false);
		collectionTab5locked.SetActive(false);
		
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(true);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(false);
		
		// Same locked/unlocked split as collection 4, using hasAccessToCollection5 and
		// limitForCollection5.
		if (hasAccessToCollection5) {
			collectionTab5items.SetActive(true);
			collection5sliderKnob.sprite = sliderHandle;
			collection5slider.enabled = true;
		}
		else {
			collectionTab5locked.SetActive(true);
			collection5lockedText.text = "COLLECT "+amountOfCrushedItemsTotalIndependent+"/"+limitForCollection5+" ITEMS TO UNLOCK";
			collection5sliderKnob.sprite = lockedHandle;
			collection5slider.enabled = false;
		}
		
		IterateCollectionTabAnimators("5");
		
		collectionSidePipe.SetInteger("State", 1);
	}
	
	/// <summary>
	/// Collection 6 version of the tab switch. Its lock text uses limitForCollection6.
	/// </summary>
	public void CollectionTab6() {
		allCollections.SetActive(false);
		collectionTitleText.text = "COLLECTION 6";
		currentWindow = "collection";
		RefreshAndBuildCollection(6);
		itemInfoHolder.SetActive(false);
		
		collection6newObject.SetActive(false);
		
		CheckCollectionAccess();

		SoundManager.soundInstance.ClickSoundFunction();
		
		collectionTab1.SetActive(false);
		collectionTab2.SetActive(false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTabX.SetActive(false);
		
		collection1buttonHolder.SetActive(false);
		collection2buttonHolder.SetActive(false);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(true);
		collectionXbuttonHolder.SetActive(false);
		
		collection6buttonImage.sprite = selectedTab;
		
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		
		collectionTab6.SetActive(true);
		
		collectionTab6items.SetActive(false);
		collectionTab6locked.SetActive(false);
		
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(true);
		collectionXslider.gameObject.SetActive(false);
		
		if (hasAccessToCollection6) {
			collectionTab6items.SetActive(true);
			collection6sliderKnob.sprite = sliderHandle;
			collection6slider.enabled = true;
		}
		else {
			collectionTab6locked.SetActive(true);
			collection6lockedText.text = "COLLECT "+amountOfCrushedItemsTotalIndependent+"/"+limitForCollection6+" ITEMS TO UNLOCK";
			collection6sliderKnob.sprite = lockedHandle;
			collection6slider.enabled = false;
		}
		
		IterateCollectionTabAnimators("6");
		
		collectionSidePipe.SetInteger("State", 1);
	}
	
	/// <summary>
	/// Opens the collab collection. This tab has no collection-level lock branch: its items panel
	/// is always shown, and locks are applied per item inside RefreshAndBuildCollection through
	/// ItemUnlockRequirement.
	/// </summary>
	public void CollectionTabX() {
		allCollections.SetActive(false);
		collectionTitleText.text = "COLLAB ITEMS";
		currentWindow = "collection";
		// -1 selects colXobjects and clears only the X grid before rebuilding it.
		RefreshAndBuildCollection(-1);
		itemInfoHolder.SetActive(false);
		
		collectionXnewObject.SetActive(false);

		SoundManager.soundInstance.ClickSoundFunction();
		
		collectionTab1.SetActive(false);
		collectionTab2.SetActive(false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		collectionTabX.SetActive(true);
		
		collection1buttonHolder.SetActive(false);
		collection2buttonHolder.SetActive(false);
		collection3buttonHolder.SetActive(false);
		collection4buttonHolder.SetActive(false);
		collection5buttonHolder.SetActive(false);
		collection6buttonHolder.SetActive(false);
		collectionXbuttonHolder.SetActive(true);
		
		collectionXbuttonImage.sprite = selectedTab;
		
		allCollectionsGridButtonImage.sprite = unSelectedTab;
		
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(true);
		
		// Shown unconditionally, unlike tabs 4 to 6, which pick between an items panel and a
		// locked panel.
		collectionTabXitems.SetActive(true);
		
		IterateCollectionTabAnimators("X");
		
		collectionSidePipe.SetInteger("State", 1);
	}
	
	/// <summary>
	/// Returns to the overview grid. It hides every collection tab and slider, marks only the grid
	/// button as selected, then redraws the overview counters from the stored independent counts
	/// without rebuilding any slots.
	/// </summary>
	public void OpenAllCollections() {
		// State 0 is the value the overview uses; the single-collection tabs set 1.
		collectionSidePipe.SetInteger("State", 0);
		itemInfoHolder.SetActive(false);
		collectionTitleText.text = "COLLECTION";
		
		SoundManager.soundInstance.ClickSoundFunction();
		
		allCollections.SetActive(true);
		
		collectionTab1.SetActive(false);
		collectionTab2.SetActive(false);
		collectionTab3.SetActive(false);
		collectionTab4.SetActive(false);
		collectionTab5.SetActive(false);
		collectionTab6.SetActive(false);
		
		collection1slider.gameObject.SetActive(false);
		collection2slider.gameObject.SetActive(false);
		collection3slider.gameObject.SetActive(false);
		collection4slider.gameObject.SetActive(false);
		collection5slider.gameObject.SetActive(false);
		collection6slider.gameObject.SetActive(false);
		collectionXslider.gameObject.SetActive(false);
		
		collectionTabX.SetActive(false);
		allCollectionsGridButtonImage.sprite = selectedTab;
		collection1buttonImage.sprite = unSelectedTab;
		collection2buttonImage.sprite = unSelectedTab;
		collection3buttonImage.sprite = unSelectedTab;
		collection4buttonImage.sprite = unSelectedTab;
		collection5buttonImage.sprite = unSelectedTab;
		collection6buttonImage.sprite = unSelectedTab;
		collectionXbuttonImage.sprite = unSelectedTab;
		
		// Runs last, so the corner sprites and texts are updated after the overview has been made
		// visible.
		RefreshAllCollectionsMenuVisuals();
	}
	
	/// <summary>
	/// Fills the overview page. Each collection shows crushed/total text and a corner sprite chosen
	/// by the ratio crushed / 25: below 0.33 red, below 0.66 orange, below 1 yellow, otherwise
	/// green. For example, 10 crushed gives 0.4, which is orange. Locked collections 2 to 6 show
	/// empty text and the locked corner instead.
	/// </summary>
	public void RefreshAllCollectionsMenuVisuals() {
		//update collection 1 visuals
		collection1progressText.text = amountOfCrushedItemsCollection1independent+"/"+collectionTab1items.transform.GetChild(0).childCount;
		// The float cast keeps the division fractional. Integer division would give 0 for any
		// count under 25 and so always pick red.
		float progress1 = (float)amountOfCrushedItemsCollection1independent / 25;
		if (progress1 < 0.33f) {
			collection1progressCornerImage.sprite = redCornerSprite;
		}
		else if (progress1 < 0.66f) {
			collection1progressCornerImage.sprite = orangeCornerSprite;
		}
		else if (progress1 < 1f) {
			collection1progressCornerImage.sprite = yellowCornerSprite;
		}
		else {
			collection1progressCornerImage.sprite = greenCornerSprite;
		}
		
		//update collection 2 visuals
		if (hasAccessToCollection2) {
			// Collections 2 to 6 show a fixed denominator of 25 in the text, matching the ratio
			// used for the colour.
			collection2progressText.text = amountOfCrushedItemsCollection2independent+"/"+25;
			float progress2 = (float)amountOfCrushedItemsCollection2independent / 25;
			if (progress2 < 0.33f) {
				collection2progressCornerImage.sprite = redCornerSprite;
			}
			else if (progress2 < 0.66f) {
				collection2progressCornerImage.sprite = orangeCornerSprite;
			}
			else if (progress2 < 1f) {
				collection2progressCornerImage.sprite = yellowCornerSprite;
			}
			else {
				collection2progressCornerImage.sprite = greenCornerSprite;
			}
		} else {
			// A locked collection shows no count at all, only the locked corner sprite.
			collection2progressText.text = string.Empty;
			collection2progressCornerImage.sprite = lockedCornerSprite;
		}
		
		//update collection 3 visuals
		if (hasAccessToCollection3) {
			collection3progressText.text = amountOfCrushedItemsCollection3independent+"/"+25;
			float progress3 = (float)amountOfCrushedItemsCollection3independent / 25;
			if (progress3 < 0.33f) {
				collection3progressCornerImage.sprite = redCornerSprite;
			}
			else if (progress3 < 0.66f) {
				collection3progressCornerImage.sprite = orangeCornerSprite;
			}
			else if (progress3 < 1f) {
				collection3progressCornerImage.sprite = yellowCornerSprite;
			}
			else {
				collection3progressCornerImage.sprite = greenCornerSprite;
			}
		} else {
			collection3progressText.text = string.Empty;
			collection3progressCornerImage.sprite = lockedCornerSprite;
		}
		
		//update collection 4 visuals
		if (hasAccessToCollection4) {
			collection4progressText.text = amountOfCrushedItemsCollection4independent+"/"+25;
			float progress4 = (float)amountOfCrushedItemsCollection4independent / 25;
			if (progress4 < 0.33f) {
				collection4progressCornerImage.sprite = redCornerSprite;
			}
			else if (progress4 < 0.66f) {
				collection4progressCornerImage.sprite = orangeCornerSprite;
			}
			else if (progress4 < 1f) {
				collection4progressCornerImage.sprite = yellowCornerSprite;
			}
			else {
				collection4progressCornerImage.sprite = greenCornerSprite;
			}
		} else {
			collection4progressText.text = string.Empty;
			collection4progressCornerImage.sprite = lockedCornerSprite;
		}
		
		//update collection 5 visuals
		if (hasAccessToCollection5) {
			collection5progressText.text = amountOfCrushedItemsCollection5independent+"/"+25;
			float progress5 = (float)amountOfCrushedItemsCollection5independent / 25;
			if (progress5 < 0.33f) {
				collection5progressCornerImage.sprite = redCornerSprite;
			}
			else if (progress5 < 0.66f) {
				collection5progressCornerImage.sprite = orangeCornerSprite;
			}
			else if (progress5 < 1f) {
				collection5progressCornerImage.sprite = yellowCornerSprite;
			}
			else {
				collection5progressCornerImage.sprite = greenCornerSprite;
			}
		} else {
			collection5progressText.text = string.Empty;
			collection5progressCornerImage.sprite = lockedCornerSprite;
		}
		
		//update collection 6 visuals
		if (hasAccessToCollection6) {
			collection6progressText.text = amountOfCrushedItemsCollection6independent+"/"+25;
			float progress6 = (float)amountOfCrushedItemsCollection6independent / 25;
			if (progress6 < 0.33f) {
				collection6progressCornerImage.sprite = redCornerSprite;
			}
			else if (progress6 < 0.66f) {
				collection6progressCornerImage.sprite = orangeCornerSprite;
			}
			else if (progress6 < 1f) {
				collection6progressCornerImage.sprite = yellowCornerSprite;
			}
			else {
				collection6progressCornerImage.sprite = greenCornerSprite;
			}
		} else {
			collection6progressText.text = string.Empty;
			collection6progressCornerImage.sprite = lockedCornerSprite;
		}
		
		//update collection X visuals
		collectionXprogressText.text = amountOfCrushedItemsCollectionXindependent+"/"+collectionTabXitems.transform.GetChild(0).childCount;
		// X is measured against the size of colXobjects rather than 25. If that list is empty, the
		// float division gives NaN or infinity; no comparison with NaN is true, so NaN falls
		// through to the green sprite.
		float progressX = (float)amountOfCrushedItemsCollectionXindependent / colXobjects.Count;
		if (progressX < 0.33f) {
			collectionXprogressCornerImage.sprite = redCornerSprite;
		}
		else if (progressX < 0.66f) {
			collectionXprogressCornerImage.sprite = orangeCornerSprite;
		}
		else if (progressX < 1f) {
			collectionXprogressCornerImage.sprite = yellowCornerSprite;
		}
		else {
			collectionXprogressCornerImage.sprite = greenCornerSprite;
		}
		
		// Picks the threshold of the first still-locked collection in order 2, 3, 4, 5, 6. For
		// example, with 2 and 3 unlocked and 4 locked, the text reads total/limitForCollection4.
		int toUnlock = 0;
		if (!hasAccessToCollection2) {toUnlock = limitForCollection2;}
		else if (!hasAccessToCollection3) {toUnlock = limitForCollection3;}
		else if (!hasAccessToCollection4) {toUnlock = limitForCollection4;}
		else if (!hasAccessToCollection5) {toUnlock = limitForCollection5;}
		else if (!hasAccessToCollection6) {toUnlock = limitForCollection6;}
		allCollectionsViewNextUnlockAmountText.text = amountOfCrushedItemsTotalIndependent+"/"+toUnlock;
		// toUnlock stays 0 only when all five flags are true, so the ratio text written just above
		// is replaced by MAXED.
		if (toUnlock == 0) {
			allCollectionsViewNextUnlockAmountText.text = "MAXED";
		}
		
		// Unique progress compares the overall crushed count with the number of entries in
		// allObjects.
		allCollectionsViewTotalUniqueItemsAmountText.text = amountOfCrushedItemsTotalIndependent+"/"+allObjects.Count;
	}
	
	/// <summary>
	/// Sorts allObjects into the seven per-collection lists. It must run before
	/// RefreshAndBuildCollection builds a single collection, because that method reads these lists.
	/// </summary>
	public void BuildObjectLists() {
		//seperates items into the different collections
		col1objects.Clear();
		col2objects.Clear();
		col3objects.Clear();
		col4objects.Clear();
		col5objects.Clear();
		col6objects.Clear();
		colXobjects.Clear();
		
		foreach(GameObject obj in allObjects) {
			// Takes the second-to-last character of the object's name and prefixes COL. For
			// example, a name whose second-to-last character is 4 gives COL4. An object whose
			// character matches none of 1 to 6 or X is added to no list.
			string collectionName = "COL"+obj.name[obj.name.Length-2]; //gets the figure just before _V because an item's name is SHAPE_COLnumber_V
			
			if (collectionName == "COL1"){
				col1objects.Add(obj);
			}
			else if (collectionName == "COL2"){
				col2objects.Add(obj);
			}
			else if (collectionName == "COL3"){
				col3objects.Add(obj);
			}
			else if (collectionName == "COL4"){
				col4objects.Add(obj);
			}
			else if (collectionName == "COL5"){
				col5objects.Add(obj);
			}
			else if (collectionName == "COL6"){
				col6objects.Add(obj);
			}
			else if (collectionName == "COLX"){
				colXobjects.Add(obj);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds slot icons for one collection (1 to 6), the X set (-1), or every collection (0). It
	/// first destroys the old slots of each grid being rebuilt. It then instantiates one slot per
	/// object, places it in the matching grid, sets its sprite, colours it from the ItemSave string
	/// and counts crushed items. Any other argument leaves the list empty, builds nothing, and only
	/// resets counters and rechecks access.
	/// </summary>
	public void RefreshAndBuildCollection(int collectionToBuild) { //ps. -1 is the 'X' collection, 0 is for all collections

		//	REFRESH

		amountOfCrushedItemsTotal = 0;
		// Counters restart at zero on every call, so after a single-collection build they hold
		// only that collection's crushed items.
		amountOfCrushedItemsCollection1 = 0;
		amountOfCrushedItemsCollection2 = 0;
		amountOfCrushedItemsCollection3 = 0;
		amountOfCrushedItemsCollection4 = 0;
		amountOfCrushedItemsCollection5 = 0;
		amountOfCrushedItemsCollection6 = 0;
		amountOfCrushedItemsCollectionX = 0;

		//replicate allObjects for our let's say collage - each collection has their own
		List<GameObject> collageObjectsList = new List<GameObject>();
		
		//check for nesting
		if (collectionToBuild == 0) {
			// This assigns the same list instance, not a copy. The parent selection below depends
			// on reference equality between collageObjectsList and each named list.
			collageObjectsList = allObjects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTabXitems.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab1items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab2items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab3items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab4items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab5items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in collectionTab6items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		// Each branch pairs one source list with the one grid container it clears. Only the grid
		// being rebuilt loses its old slots.
		if (collectionToBuild == -1) {
			collageObjectsList = colXobjects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTabXitems.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 1) {
			collageObjectsList = col1objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab1items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 2) {
			collageObjectsList = col2objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab2items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 3) {
			collageObjectsList = col3objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab3items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 4) {
			collageObjectsList = col4objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab4items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 5) {
			collageObjectsList = col5objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab5items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		if (collectionToBuild == 6) {
			collageObjectsList = col6objects;
			
			//destroy old items if there are any
			foreach (Transform child in collectionTab6items.transform.GetChild(0).transform) {
				GameObject.Destroy(child.gameObject);
			}
		}
		
		// For every object in the chosen list, a slot is created, its parent is resolved, and it
		// is given a sprite, a colour and a click handler.
		foreach(GameObject obj in collageObjectsList) {
			//make item slot
			GameObject itemIcon = Instantiate(collectionItemSlot);
			GameObject newObjectHolderParent = null;
			// Same name rule as BuildObjectLists. It is used only when building all collections,
			// to route each item to its grid.
			string itemIconColCheck = "COL"+obj.name[obj.name.Length-2];
			
			// For a single-collection build, the grid is chosen from which list instance was
			// selected, not from the object's name.
			if (collageObjectsList == col1objects){
				newObjectHolderParent = collectionTab1items.transform.GetChild(0).gameObject;
			}
			else if (collageObjectsList == col2objects){
				newObjectHolderParent = collectionTab2items.transform.GetChild(0).gameObject;
			}
			else if (collageObjectsList == col3objects){
				newObjectHolderParent = collectionTab3items.transform.GetChild(0).gameObject;
			}
			else if (collageObjectsList == col4objects){
				newObjectHolderParent = collectionTab4items.transform.GetChild(0).gameObject;
			}
			else if (collageObjectsList == col5objects){
				newObjectHolderParent = collectionTab5items.transform.GetChild(0).gameObject;
			}
			else if (collageObjectsList == col6objects){
				newObjectHolderParent = collectionTab6items.transform.GetChild(0).gameObject;
			}
			if (collageObjectsList == colXobjects){
				newObjectHolderParent = collectionTabXitems.transform.GetChild(0).gameObject;
			}
			
			// In a full build, every object must resolve to one of the seven codes. Otherwise
			// newObjectHolderParent stays null when SetParent reads its transform.
			if (collageObjectsList == allObjects) {
				//this is the whole shebang
				//check which column the item is supposed to go into
				if (itemIconColCheck == "COL1") {
					newObjectHolderParent = collectionTab1items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COL2") {
					newObjectHolderParent = collectionTab2items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COL3") {
					newObjectHolderParent = collectionTab3items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COL4") {
					newObjectHolderParent = collectionTab4items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COL5") {
					newObjectHolderParent = collectionTab5items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COL6") {
					newObjectHolderParent = collectionTab6items.transform.GetChild(0).gameObject;
				}
				else if (itemIconColCheck == "COLX") {
					newObjectHolderParent = collectionTabXitems.transform.GetChild(0).gameObject;
				}
			}
			
			// The new-item indicator and per-item locks are handled only for slots placed in the X
			// grid.
			if (newObjectHolderParent == collectionTabXitems.transform.GetChild(0).gameObject) {
				GameObject newItemIndicatorObj = itemIcon.transform.GetChild(0).GetChild(2).gameObject;
				
				// DiscoverySave is indexed by the object's position in allObjects, so it must have
				// at least as many characters as allObjects has entries. A '1' at that index shows
				// the indicator.
				string itemIndicatorSaveString = PlayerPrefs.GetString("DiscoverySave");
				if (itemIndicatorSaveString[allObjects.IndexOf(obj)] == '1') {
					newItemIndicatorObj.SetActive(true);
				}
				else {
					newItemIndicatorObj.SetActive(false);
				}
				
				
				//Unlockable gameobjects ----------------------------
				GameObject lockedItemIcon = itemIcon.transform.GetChild(0).GetChild(1).gameObject;
				// Items with an ItemUnlockRequirement show the lock icon until ThisItemIsUnlocked
				// returns true. Items without one always have the lock hidden. SetActive is called
				// only when the current state differs from the wanted one.
				if (obj.GetComponent<ItemUnlockRequirement>() != null) {
					if (obj.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked()) {
						if (lockedItemIcon.activeInHierarchy)
							lockedItemIcon.SetActive(false);
					}
					else {
						if (!lockedItemIcon.activeInHierarchy)
							lockedItemIcon.SetActive(true);
					}
				}
				else {
					if (lockedItemIcon.activeInHierarchy)
						lockedItemIcon.SetActive(false);
				}
			}
			
			// Each new slot gets its own listener. ClickItemInCollection receives no argument from
			// this delegate.
			itemIcon.GetComponent<Button>().onClick.AddListener(delegate{ClickItemInCollection();});
			
			//put object in parent
			itemIcon.transform.SetParent(newObjectHolderParent.transform);
			itemIcon.transform.localScale = new Vector3(1,1,1);
			
			//give item proper sprite
			Image itemIconImage = itemIcon.transform.GetChild(0).GetChild(0).GetComponent<Image>();
			// The icon uses the sprite of the object's first child SpriteRenderer, so each entry
			// in allObjects needs such a child.
			itemIconImage.sprite = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
			// The slot image is sized to the pixel width and height of the sprite's texture.
			itemIconImage.rectTransform.sizeDelta = new Vector2(itemIconImage.sprite.texture.width, itemIconImage.sprite.texture.height);
			
			//color item according to save
			if (PlayerPrefs.HasKey("ItemSave")) {
				
				//saveString
				string saveString = PlayerPrefs.GetString("ItemSave");
				
				// ItemSave holds one character per allObjects entry: '0' means not found, '1'
				// found but not crushed, and any other character crushed. For example, "012"
				// colours the third item as crushed and raises the total to 1.
				if (saveString[allObjects.IndexOf(obj)] == '0') {
					itemIconImage.color = notFoundItemColor;
				}
				else if (saveString[allObjects.IndexOf(obj)] == '1') {
					itemIconImage.color = unCrushedItemColor;
				}
				else {
					itemIconImage.color = crushedItemColor;
					// Crushed items also increment the counter of whichever grid they were placed
					// in, compared by container object.
					amountOfCrushedItemsTotal++;
					if (newObjectHolderParent == collectionTab1items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection1++;
					}
					else if (newObjectHolderParent == collectionTab2items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection2++;
					}
					else if (newObjectHolderParent == collectionTab3items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection3++;
					}
					else if (newObjectHolderParent == collectionTab4items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection4++;
					}
					else if (newObjectHolderParent == collectionTab5items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection5++;
					}
					else if (newObjectHolderParent == collectionTab6items.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollection6++;
					}
					else if (newObjectHolderParent == collectionTabXitems.transform.GetChild(0).gameObject){
						amountOfCrushedItemsCollectionX++;
					}
				}
			}
			else {
				// With no ItemSave key at all, every slot is coloured as not found and nothing is
				// counted.
				itemIconImage.color = notFoundItemColor;
			}
		}
		
		// Only a full build counts every collection, so only then are the totals copied into the
		// independent fields that the overview and the unlock checks read.
		if (collectionToBuild == 0) {
			amountOfCrushedItemsTotalIndependent = amountOfCrushedItemsTotal;
			amountOfCrushedItemsCollection1independent = amountOfCrushedItemsCollection1;
			amountOfCrushedItemsCollection2independent = amountOfCrushedItemsCollection2;
			amountOfCrushedItemsCollection3independent = amountOfCrushedItemsCollection3;
			amountOfCrushedItemsCollection4independent = amountOfCrushedItemsCollection4;
			amountOfCrushedItemsCollection5independent = amountOfCrushedItemsCollection5;
			amountOfCrushedItemsCollection6independent = amountOfCrushedItemsCollection6;
			amountOfCrushedItemsCollectionXindependent = amountOfCrushedItemsCollectionX;
		}
		// Runs after every build, but with a single-collection build the independent totals are
		// unchanged from the last full build.
		CheckCollectionAccess();
	}
	
	/// <summary>
	/// Unlocks collections 2 to 6 when the overall crushed total reaches each threshold or when
	/// that collection was purchased. For example, a total of 50 with limitForCollection3 at 50
	/// sets hasAccessToCollection3. This method only ever sets the flags to true; it never turns
	/// them off.
	/// </summary>
	public void CheckCollectionAccess() {
		if (amountOfCrushedItemsTotalIndependent >= limitForCollection2 || hasPurchasedCollection2) {
			hasAccessToCollection2 = true;
		}
		if (amountOfCrushedItemsTotalIndependent >= limitForCollection3 || hasPurchasedCollection3) {
			hasAccessToCollection3 = true;
		}
		if (amountOfCrushedItemsTotalIndependent >= limitForCollection4 || hasPurchasedCollection4) {
			hasAccessToCollection4 = true;
		}
		if (amountOfCrushedItemsTotalIndependent >= limitForCollection5 || hasPurchasedCollection5) {
			hasAccessToCollection5 = true;
		}
		if (amountOfCrushedItemsTotalIndependent >= limitForCollection6 || hasPurchasedCollection6) {
			hasAccessToCollection6 = true;
		}
	}
}
