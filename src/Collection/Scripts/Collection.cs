/*
 * Keeps the shared state of five machine parts (crusher, table, pump, frame and gear): each has a
 * level, a durability from 0 to 100 and a stepped optimizer value, all held in statics and loaded
 * from or saved to PlayerPrefs. ReadLevels has to run before anything that draws, because
 * UpdateVisuals uses each level minus one as an index into the per-level object lists and then
 * turns on one damage-state child chosen by the durability band. In the workshop, selecting a part
 * stores its name in currentItemForConfirmation. That one string then picks the camera view, the
 * upgrade price, the layer mask for tap-to-repair and the fill shown on the upgrade button.
 * Damage, repairs and purchases change the statics and then call UpdateVisuals or
 * UpdateFillsAllTheTime to redraw the models and both sets of meters. Money, subscriber and
 * diamond changes are animated by coroutines that step a displayed number towards the GameManager
 * total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake stores this component in the static collectionInstance so static callers can reach it; a
/// later Awake on another copy would overwrite that reference.
/// </summary>
public class Collection : MonoBehaviour {

    public static Collection collectionInstance;
       
    // scripts 
    public Text upgradeButtonPrice;
    /// <summary>
    /// Shows "level/max" for the selected part, filled in by ChangeUpgradeButtonAndCameraView.
    /// </summary>
    public Text upgradeButtonCurrentLevel;
    /// <summary>
    /// One icon per part; ChangeUpgradeButtonAndCameraView turns all five off and then turns on
    /// only the icon of the selected part.
    /// </summary>
    public GameObject crusherIcon, tableIcon, pumpIcon, frameIcon, gearIcon;
    /// <summary>
    /// Each shows "level/count" for one part, where count is the number of level objects in that
    /// part's list, so a crusher at level 2 with four crusher objects reads "2/4".
    /// </summary>
    public Text levelOnButtonCrusher, levelOnButtonTable, levelOnButtonPump,
        levelOnButtonFrame, levelOnButtonGear;
    /// <summary>
    /// Texts on the upgrade confirmation window, written by OpenUpgradeConfirmation for the part
    /// being confirmed.
    /// </summary>
    public Text titleText, toLevelText, descText, priceText;
    /// <summary>
    /// The selection key, holding "Crusher", "Table", "Pump", "Frame", "Gear" or an empty string.
    /// Update, UpdateVisuals, ConfirmUpgrade and the upgrade button all branch on it, so any other
    /// string matches none of their cases.
    /// </summary>
    public string currentItemForConfirmation;
    /// <summary>
    /// The price captured when the confirmation window opened; ConfirmUpgrade checks money against
    /// this value and charges it, not the price list.
    /// </summary>
    public int currentItemPrice;

    /// <summary>
    /// EnterWorkShop sets State to 1 and ExitWorkshop sets it to 0.
    /// </summary>
    public Animator workShopExitAnimator;
    public GameObject confirmationHolder;
    /// <summary>
    /// State 1 is the closing state; CloseConfirmationHolderWithDelay only deactivates the holder
    /// if State is still 1 when its wait ends.
    /// </summary>
    public Animator confirmationAnimator;
    /// <summary>
    /// upgradeButton is hidden when the workshop opens with no part focused; upgradeButtonInfo
    /// replaces the upgrade control while the selected part is below full durability.
    /// </summary>
    public GameObject upgradeButton, upgradeButtonInfo;
    public Text upgradeButtonInfoText;
    /// <summary>
    /// UpdateVisuals shows upgradeButtonUpgrade and hides the info object by default, then swaps
    /// them when the selected part needs repair.
    /// </summary>
    public GameObject upgradeButtonUpgrade, fullRepairButton;
    public static bool repairMidThingIsShowing;
    /// <summary>
    /// Update sets the first three animators every frame from the part durabilities and the
    /// GameManager repairs and freezes counters.
    /// </summary>
    public Animator fullRepairButtonAnimator, fullRepairSymbolAnimator, freezeSymbolAnimator,
        fullRepairWholeAnimator;

    /// <summary>
    /// Set to 1 for crusher, 2 for table, 3 for pump, 4 for frame and 5 for gear when a part is
    /// selected.
    /// </summary>
    int currentWorkshopTab = 0;
    /// <summary>
    /// Levels start at 1, and level L selects element L-1 of the matching object list and price
    /// list, so a level of 0 or a level above a list's count makes those lookups throw.
    /// </summary>
    public static int currentCrusherLevel, currentTableLevel, currentPumpLevel, currentFrameLevel, currentGearLevel;

    /// <summary>
    /// Tap-to-repair in Update and the repair hint on the upgrade button only work while this
    /// object is active in the hierarchy.
    /// </summary>
    public GameObject workshopHolder;

    /// <summary>
    /// The price to go from level L to L+1 is element L-1. The price is also read at max level, so
    /// each price list needs at least as many entries as its part has level objects.
    /// </summary>
    public List<int> crusherPrices = new List<int>();
    public List<int> tablePrices = new List<int>();
    public List<int> pumpPrices = new List<int>();
    public List<int> framePrices = new List<int>();
    public List<int> gearPrices = new List<int>();

    // durability parameters
    public static float crusherDurability, tableDurability, pumpDurability, frameDurability, gearDurability,
                        crusherTidiness, tableTidiness, pumpTidiness, frameTidiness, gearTidiness;
    public static float cameraQualityViewerBase = 248;
    /// <summary>
    /// While true and GameManager.gameOn is set, Update redraws the top-bar fills every frame. The
    /// repair-all paths clear it and ChangeBackToFillsAfterDelay sets it again, so the new full
    /// values only appear when that coroutine plays its effects.
    /// </summary>
    public static bool constantFillUpdateOn = true;
    public static float crusherWeakener = 3.2f, tableWeakener = 4f, pumpWeakener = 1.6f, frameWeakener = 1.2f, gearWeakener = 2.8f;


    /// <summary>
    /// Each optimizer holds the highest of 25, 50, 75 or 100 that its part's durability reached at
    /// the last repair. All start at 100 and are persisted alongside the durabilities.
    /// </summary>
    public static float tableOptimizer = 100, crusherOptimizer = 100, gearOptimizer = 100, frameOptimizer = 100, pumpOptimizer = 100;


    // parents
    public List<GameObject> crushers = new List<GameObject>();
    /// <summary>
    /// The part lists hold one object per level, in level order. The first level object is element
    /// 0.
    /// </summary>
    public List<GameObject> tables = new List<GameObject>();
    public List<GameObject> pumps = new List<GameObject>();
    public List<GameObject> frames = new List<GameObject>();
    /// <summary>
    /// The four gear lists are parallel: each is indexed with currentGearLevel - 1, so each needs
    /// at least as many entries as gear1partsLongPoles, whose count is used as the gear's max
    /// level.
    /// </summary>
    public List<GameObject> gear1partsLongPoles = new List<GameObject>();
    public List<GameObject> gear2partsPole2s = new List<GameObject>();
    public List<GameObject> gear3partsPole3s = new List<GameObject>();
    public List<GameObject> gear4partsPole4s = new List<GameObject>();

    /// <summary>
    /// Update raycasts with one of the only* masks for the selected part, and uses nothing when no
    /// part is selected.
    /// </summary>
    public LayerMask mask, nothing, onlyCrusher, onlyTable, onlyPump, onlyFrame, onlyGear;

    //fill parameters
    public Image crusherDuraFill, tableDuraFill, frameDuraFill, gearDuraFill, pumpDuraFill;
    /// <summary>
    /// The in-game top-bar fills. UpdateFillsAllTheTime redraws them, and FreezeFills can swap
    /// their sprite to frozenFill.
    /// </summary>
    public Image ingameCrusherDuraFill, ingameTableDuraFill, ingameFrameDuraFill, ingameGearDuraFill, ingamePumpDuraFill;
    /// <summary>
    /// Shows the durability of whichever part currentItemForConfirmation names, and reads 0 when
    /// none is selected.
    /// </summary>
    public Image upgradeButtonDuraFill;
    
    /// <summary>
    /// Fill colours by durability: green at 75 or more, yellow at 50 or more, orange at 25 or more,
    /// red below that. frozenFill replaces the colour on the top bar while the freeze is on.
    /// </summary>
    public Sprite frozenFill, greenFill, yellowFill, orangeFill, redFill;

    /// <summary>
    /// Moved to the raycast hit point and flashed on each repair tap.
    /// </summary>
    public GameObject fixEffect;
    public Animator fixEffectAnimator;
    public GameObject cleanEffect;
    /// <summary>
    /// The X markers are shown only when a part's durability is exactly 0, one set in the top bar
    /// and one in the workshop.
    /// </summary>
    public GameObject frameTopBarX, tableTopBarX, gearTopBarX, crusherTopBarX, pumpTopBarX,
        frameWorkshopX, tableWorkshopX, gearWorkshopX, crusherWorkshopX, pumpWorkshopX;
    /// <summary>
    /// Each animator gets the "Bounce" trigger from BounceTopBarFills.
    /// </summary>
    public Animator frameTopBarBounce, tableTopBarBounce, gearTopBarBounce, crusherTopBarBounce, pumpTopBarBounce;

    /// <summary>
    /// Pool of pop-up items for subscriber changes. ActivateSubAddItem uses the first inactive one,
    /// and DeActivateObjectWithDelay returns it to the pool after 0.5 s.
    /// </summary>
    public List<GameObject> addSubItems = new List<GameObject>();
    /// <summary>
    /// amountOfSubsChanging is the number currently on screen, amountToAdd the full change and
    /// amountToAddSecond what is still left to show.
    /// </summary>
    int amountOfSubsChanging = 0, amountToAdd = 0, amountToAddSecond = 0;
    bool addingSubs = false;

    public List<GameObject> addMoneyItems = new List<GameObject>();
    /// <summary>
    /// Same three roles as the subscriber counters, for money.
    /// </summary>
    int amountOfMoneyChanging = 0, amountToAddMoney = 0, amountToAddMoneySecond = 0;
    bool addingMoney = false;

    public List<GameObject> addDiamondItems = new List<GameObject>();
    /// <summary>
    /// Same three roles as the subscriber counters, for diamonds.
    /// </summary>
    int amountOfDiamondsChanging = 0, amountToAddDiamond = 0, amountToAddDiamondSecond = 0;
    bool addingDiamonds = false;

    /// <summary>
    /// UpgradeParticles plays the per-part systems. Update alternates the two fix systems so that
    /// quick taps still get an effect.
    /// </summary>
    public ParticleSystem tableUpgradeParticles, gearUpgradeParticles, frameUpgradeParticles,
        crusherUpgradeParticles, pumpUpgradeParticles, fixParticles, fixParticles2;

    /// <summary>
    /// Shown only while GameManager.tutorialPhaseInt is 23: hand 2 when the table is selected, hand
    /// 1 for any other part.
    /// </summary>
    public GameObject tutorialHand1, tutorialHand2;
       
    /// <summary>
    /// Set while a counting coroutine is running, so that a new Add*Visually call can first snap
    /// the display to the real total and stop the old run.
    /// </summary>
    bool currentlyAddingMoneyVisually = false, currentlyAddingSubsVisually = false, currentlyAddingDiamondsVisually = false;
    /// <summary>
    /// Activated by RepairWithBrirarioBoost and deactivated at the end of BrirarioStuff.
    /// </summary>
    public GameObject brirarioRepairerObjec;
    /// <summary>
    /// Store panel; the repair-all button opens the store only when this panel is not already
    /// active.
    /// </summary>
    public GameObject store;

    /// <summary>
    /// Used as the divisor for every fill scale and as the full value that repairs clamp to, so a
    /// durability of 40 draws a fill 0.4 wide.
    /// </summary>
    float maxDurability = 100;
    /// <summary>
    /// Durability added per repair tap, so a part goes from 0 to full in 20 taps, or 10 taps for
    /// the table during the tutorial.
    /// </summary>
    float fixAmount = 5;

    private void Awake()
    {
        // Puts the whole full-repair animator in state 1 from the start;
        // FullRepairWholeAnimFunction changes it later.
        fullRepairWholeAnimator.SetInteger("State", 1);
        // set instance
        collectionInstance = this;
    }

    /// <summary>
    /// Loads all five optimizers, durabilities and levels into the statics. Any missing key gets
    /// its default, which is also written back so the key exists from then on. It finishes by
    /// building the scene objects for the loaded levels.
    /// </summary>
    public void ReadLevels()
    {
        // Every key below follows this same read-or-initialize pattern.
        if (PlayerPrefs.HasKey("CrusherOptimizer"))
        {
            crusherOptimizer = PlayerPrefs.GetFloat("CrusherOptimizer");
        }
        else
        {
            // A fresh save starts every optimizer at maxDurability, that is 100.
            crusherOptimizer = maxDurability;
            PlayerPrefs.SetFloat("CrusherOptimizer", crusherOptimizer);
        }

        if (PlayerPrefs.HasKey("TableOptimizer"))
        {
            tableOptimizer = PlayerPrefs.GetFloat("TableOptimizer");
        }
        else
        {
            tableOptimizer = maxDurability;
            PlayerPrefs.SetFloat("TableOptimizer", tableOptimizer);
        }

        if (PlayerPrefs.HasKey("GearOptimizer"))
        {
            gearOptimizer = PlayerPrefs.GetFloat("GearOptimizer");
        }
        else
        {
            gearOptimizer = maxDurability;
            PlayerPrefs.SetFloat("GearOptimizer", gearOptimizer);
        }

        if (PlayerPrefs.HasKey("FrameOptimizer"))
        {
            frameOptimizer = PlayerPrefs.GetFloat("FrameOptimizer");
        }
        else
        {
            frameOptimizer = maxDurability;
            PlayerPrefs.SetFloat("FrameOptimizer", frameOptimizer);
        }

        if (PlayerPrefs.HasKey("PumpOptimizer"))
        {
            pumpOptimizer = PlayerPrefs.GetFloat("PumpOptimizer");
        }
        else
        {
            pumpOptimizer = maxDurability;
            PlayerPrefs.SetFloat("PumpOptimizer", pumpOptimizer);
        }


        // A fresh save starts every part fully intact at 100.
        if (PlayerPrefs.HasKey("CrusherDurability"))
        {
            crusherDurability = PlayerPrefs.GetFloat("CrusherDurability");
        }
        else
        {
            crusherDurability = maxDurability;
            PlayerPrefs.SetFloat("CrusherDurability", crusherDurability);
        }

        if (PlayerPrefs.HasKey("TableDurability"))
        {
            tableDurability = PlayerPrefs.GetFloat("TableDurability");
        }
        else
        {
            tableDurability = maxDurability;
            PlayerPrefs.SetFloat("TableDurability", tableDurability);
        }

        if (PlayerPrefs.HasKey("PumpDurability"))
        {
            pumpDurability = PlayerPrefs.GetFloat("PumpDurability");
        }
        else
        {
            pumpDurability = maxDurability;
            PlayerPrefs.SetFloat("PumpDurability", pumpDurability);
        }

        if (PlayerPrefs.HasKey("GearDurability"))
        {
            gearDurability = PlayerPrefs.GetFloat("GearDurability");
        }
        else
        {
            gearDurability = maxDurability;
            PlayerPrefs.SetFloat("GearDurability", gearDurability);
        }

        if (PlayerPrefs.HasKey("FrameDurability"))
        {
            frameDurability = PlayerPrefs.GetFloat("FrameDurability");
        }
        else
        {
            frameDurability = maxDurability;
            PlayerPrefs.SetFloat("FrameDurability", frameDurability);
        }

        // Levels default to 1, the lowest value that still gives a valid list index (level - 1 =
        // 0) in UpdateVisuals.
        if (PlayerPrefs.HasKey("CrusherLevel"))
        {
            currentCrusherLevel = PlayerPrefs.GetInt("CrusherLevel");
        }
        else
        {
            currentCrusherLevel = 1;
            PlayerPrefs.SetInt("CrusherLevel", currentCrusherLevel);
        }

        if (PlayerPrefs.HasKey("TableLevel"))
        {
            currentTableLevel = PlayerPrefs.GetInt("TableLevel");
        }
        else
        {
            currentTableLevel = 1;
            PlayerPrefs.SetInt("TableLevel", currentTableLevel);
        }

        if (PlayerPrefs.HasKey("PumpLevel"))
        {
            currentPumpLevel = PlayerPrefs.GetInt("PumpLevel");
        }
        else
        {
            currentPumpLevel = 1;
            PlayerPrefs.SetInt("PumpLevel", currentPumpLevel);
        }

        if (PlayerPrefs.HasKey("FrameLevel"))
        {
            currentFrameLevel = PlayerPrefs.GetInt("FrameLevel");
        }
        else
        {
            currentFrameLevel = 1;
            PlayerPrefs.SetInt("FrameLevel", currentFrameLevel);
        }

        if (PlayerPrefs.HasKey("GearLevel"))
        {
            currentGearLevel = PlayerPrefs.GetInt("GearLevel");
        }
        else
        {
            currentGearLevel = 1;
            PlayerPrefs.SetInt("GearLevel", currentGearLevel);
        }

        // Passing true for loadingCorrectParents first hides every level object of every part, so
        // only the objects for the loaded levels stay active.
        UpdateVisuals(false, false, "empty", false, true);
    }

    /// <summary>
    /// Writes the five current durabilities to PlayerPrefs; the keys match the ones ReadLevels
    /// reads.
    /// </summary>
    public void SaveDurabilities()
    {
        PlayerPrefs.SetFloat("CrusherDurability", crusherDurability);
        PlayerPrefs.SetFloat("TableDurability", tableDurability);
        PlayerPrefs.SetFloat("GearDurability", gearDurability);
        PlayerPrefs.SetFloat("FrameDurability", frameDurability);
        PlayerPrefs.SetFloat("PumpDurability", pumpDurability);
    }

    /// <summary>
    /// Writes the five optimizers and then the durabilities, so one call persists both sets of
    /// values.
    /// </summary>
    public void SaveOptimizers()
    {
        PlayerPrefs.SetFloat("CrusherOptimizer", crusherOptimizer);
        PlayerPrefs.SetFloat("TableOptimizer", tableOptimizer);
        PlayerPrefs.SetFloat("GearOptimizer", gearOptimizer);
        PlayerPrefs.SetFloat("FrameOptimizer", frameOptimizer);
        PlayerPrefs.SetFloat("PumpOptimizer", pumpOptimizer);
        SaveDurabilities();

    }

    public void FreezeFills()
    {
        // EXTRA SPRITE CHANGING FUNCTION, BECAUSE this is used when the workshop
        // has been open to update the values, but the real value in the fill doesn't
        // change until this freeze button is pushed.

        // and this is the function to push when that happens
        if (crusherDuraFill.sprite != frozenFill)
        {
            // Only the five in-game top-bar fills get the frozen sprite; the workshop fills keep
            // their band colours.
            ingameCrusherDuraFill.sprite = frozenFill;
            ingameTableDuraFill.sprite = frozenFill;
            ingameFrameDuraFill.sprite = frozenFill;
            ingameGearDuraFill.sprite = frozenFill;
            ingamePumpDuraFill.sprite = frozenFill;
        }

    }

    /// <summary>
    /// Unfreezing is just a redraw: UpdateFillsAllTheTime puts the band sprites back, and only
    /// reapplies the frozen sprite while GameManager.frozenMeterIsOn is true.
    /// </summary>
    public void UnFreezeFills()
    {
        UpdateFillsAllTheTime();
    }

    /// <summary>
    /// Refreshes the five "level/count" texts; ConfirmUpgrade calls this right after raising a
    /// level.
    /// </summary>
    public void UpdateLevelsOnButtons()
    {
        levelOnButtonCrusher.text = "" + currentCrusherLevel + "/" + crushers.Count;
        levelOnButtonTable.text = "" + currentTableLevel + "/" + tables.Count;
        levelOnButtonPump.text = "" + currentPumpLevel + "/" + pumps.Count;
        levelOnButtonFrame.text = "" + currentFrameLevel + "/" + frames.Count;
        // The gear's max level is taken from gear1partsLongPoles, the same count used for gear
        // upgrades everywhere in this file.
        levelOnButtonGear.text = "" + currentGearLevel + "/" + gear1partsLongPoles.Count;
    }

    /// <summary>
    /// The upgrade button path: plays a click, then runs every confirmation check on the part
    /// already selected.
    /// </summary>
    public void PressUpgrade()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        OpenUpgradeConfirmation(currentItemForConfirmation);

    }

    /// <summary>
    /// Exact comparison with 100 works because every repair path either clamps to or assigns
    /// exactly 100 (maxDurability) once a part is full.
    /// </summary>
    public static bool CheckIfEverythingIsFixed()
    {
        bool fixedState = false;

        if (tableDurability == 100 && pumpDurability == 100 && frameDurability == 100 && gearDurability == 100 && crusherDurability == 100)
        {
            fixedState = true;
        }

        return fixedState;
    }

    /// <summary>
    /// True as soon as any one part is below 25. Update uses this every frame to set
    /// fullRepairButtonAnimator.
    /// </summary>
    public static bool CheckIfAnyPartIsCloseToBrekaing()
    {
        bool breakingState = false;
        // The threshold is strict: a part at exactly 25 does not count as close to breaking.
        int cautionLevel = 25;

        if (tableDurability < cautionLevel || crusherDurability < cautionLevel || gearDurability < cautionLevel 
            || frameDurability < cautionLevel || pumpDurability < cautionLevel)
        {
            breakingState = true;
        }

        return breakingState;
    }

    /// <summary>
    /// True only when all five parts are below 75; a single part at 75 or more makes it false.
    /// </summary>
    bool CheckIfFullRepairIsWorthIt()
    {
        bool worthitState = false;

        if (tableDurability < 75 && crusherDurability < 75 && gearDurability < 75
            && frameDurability < 75 && pumpDurability < 75)
        {
            worthitState = true;
        }

        return worthitState;
    }

    /// <summary>
    /// Passes the state through to fullRepairWholeAnimator unchanged.
    /// </summary>
    public void FullRepairWholeAnimFunction(int state)
    {
        fullRepairWholeAnimator.SetInteger("State", state);
    }

    /// <summary>
    /// Sets the exit animator to 0 and switches the currency display with the same arguments used
    /// when entering.
    /// </summary>
    public void ExitWorkshop()
    {
        workShopExitAnimator.SetInteger("State", 0);
        GameManager.gameInstance.SwitchCurrencyFunction(0, false);
        

    }

    /// <summary>
    /// Opens the workshop view and redraws without rebuilding the level objects. With
    /// focusOnCurrentItem set and a part remembered, it reselects that part, which also moves the
    /// camera.
    /// </summary>
    public void EnterWorkShop(bool focusOnCurrentItem)
    {
        GameManager.gameInstance.SwitchCurrencyFunction(0, false);
        workShopExitAnimator.SetInteger("State", 1);

        UpdateVisuals(false, false,  "empty", false, false);
        

        // Length > 0 means a part was selected earlier, because the key is only ever set to one of
        // the part names or cleared.
        if (currentItemForConfirmation.Length > 0 && focusOnCurrentItem == true)
        {
            ChangeUpgradeButtonAndCameraView(currentItemForConfirmation);

        }
        else
        {
            
            // No part is focused, so the upgrade button is hidden until the player picks one.
            SoundManager.soundInstance.ClickSoundFunction();

            upgradeButton.SetActive(false);
        }

    }

    /// <summary>
    /// Selects a part by name. It moves the workshop camera, shows that part's icon, writes its
    /// price and "level/max" to the upgrade button, and redraws with the level objects rebuilt.
    /// </summary>
    public void ChangeUpgradeButtonAndCameraView(string identifier)
    {

        // During tutorial phase 23 the hand hint changes with the selection: hand 2 when the table
        // is picked, hand 1 otherwise.
        if (GameManager.tutorialPhaseInt == 23)
        {
            if (identifier != "Table")
            {
                tutorialHand1.SetActive(true);
                tutorialHand2.SetActive(false);
            }
            else
            {
                tutorialHand1.SetActive(false);
                tutorialHand2.SetActive(true);
            }
        }

        SoundManager.soundInstance.ClickSoundFunction();

        upgradeButton.SetActive(true);

        GameManager.gameInstance.SwitchCurrencyFunction(0, false);
        currentItemForConfirmation = identifier;

        // All five icons are turned off first, so only the branch that matches the identifier
        // turns one back on.
        crusherIcon.SetActive(false);
        tableIcon.SetActive(false);
        pumpIcon.SetActive(false);
        frameIcon.SetActive(false);
        gearIcon.SetActive(false);

        float upgradeCost = 0;

        int maxLevel = 0, currentLevel = 0;
        int currentUpgradePrice = 0;

        // Each part branch sets the camera view number, the tab, the level and max level, and the
        // price for the next level.
        if (identifier == "Crusher")
        {
            GameManager.gameInstance.WorkshopCamView(1);

            currentWorkshopTab = 1;
            crusherIcon.SetActive(true);
            currentLevel = currentCrusherLevel;
            maxLevel = crushers.Count;
            // Price lookup uses level - 1; for a crusher at level 3 this reads crusherPrices[2].
            currentUpgradePrice = crusherPrices[currentCrusherLevel - 1];
        }
        if (identifier == "Table")
        {
            GameManager.gameInstance.WorkshopCamView(2);

            currentWorkshopTab = 2;
            tableIcon.SetActive(true);
            currentLevel = currentTableLevel;
            maxLevel = tables.Count;
            currentUpgradePrice = tablePrices[currentTableLevel - 1];
            
        }
        if (identifier == "Pump")
        {
            GameManager.gameInstance.WorkshopCamView(3);

            currentWorkshopTab = 3;
            pumpIcon.SetActive(true);
            currentLevel = currentPumpLevel;
            maxLevel = pumps.Count;
            currentUpgradePrice = pumpPrices[currentPumpLevel - 1];
        }
        if (identifier == "Frame")
        {
            GameManager.gameInstance.WorkshopCamView(0);

            currentWorkshopTab = 4;
            frameIcon.SetActive(true);
            currentLevel = currentFrameLevel;
            maxLevel = frames.Count;
            currentUpgradePrice = framePrices[currentFrameLevel - 1];
            

        }
        if (identifier == "Gear")
        {
            GameManager.gameInstance.WorkshopCamView(4);

            currentWorkshopTab = 5;
            gearIcon.SetActive(true);
            currentLevel = currentGearLevel;
            maxLevel = gear1partsLongPoles.Count;
            currentUpgradePrice = gearPrices[currentGearLevel - 1];
        }

        // An identifier that matches no branch leaves the price at 0 and the levels at 0/0, which
        // then counts as maxed below.
        upgradeCost = currentUpgradePrice;

        // Large prices are shortened by grandsAndMillions, so 250000 reads "250K".
        upgradeButtonPrice.text = Collection.grandsAndMillions((int)upgradeCost) + "";
        upgradeButtonCurrentLevel.text =  "" + currentLevel + "/" + maxLevel;

        // At max level the price text is replaced by "MAXED", though the level text still reads,
        // say, "4/4".
        if (currentLevel == maxLevel)
        {
            upgradeButtonPrice.text = "MAXED";
        }

        // Rebuilds the level objects and refreshes every fill, including the upgrade button fill
        // for the newly selected part.
        UpdateVisuals(false, false,  "empty", false, true);
    }

    /// <summary>
    /// Starts the close animation and removes the window after the delay. Going through State 1
    /// lets the coroutine check that the window is still closing.
    /// </summary>
    public void CloseUpgradeConfirmation()
    {
        SoundManager.soundInstance.CurtainHideSoundFunction();
        confirmationAnimator.SetInteger("State", 1);

        StartCoroutine(CloseConfirmationHolderWithDelay());
    }

    /// <summary>
    /// Opens the confirmation window for itemId only when several checks pass. The frame capacity
    /// check applies to every part except the frame, the part must be below its max level, and its
    /// durability must be exactly full. A part at max level shows "MAXED", a failed frame check
    /// shows "FRAME UPGRADE REQUIRED", and a damaged part gets no message at all.
    /// </summary>
    public void OpenUpgradeConfirmation(string itemId)
    {
        bool confirmationOpen = false;

        string maxMessage = "MAXED";

        string frameMessage = "FRAME UPGRADE REQUIRED";

        bool canOpenAnyway = true;

        // CheckIfTheFrameCanHold limits the total of all levels by the frame level; see that
        // method for the numbers.
        if (!CheckIfTheFrameCanHold())
        {
            canOpenAnyway = false;
        }

        // The frame itself is exempt, since raising the frame is how the limit gets lifted.
        if (itemId == "Frame")
        {
            canOpenAnyway = true;
        }

        if (canOpenAnyway == true)
        {
            if (itemId == "Crusher")
            {
                // Upgrades are allowed only below the count of level objects; a crusher at 4 of 4
                // gets the MAXED pop-up instead.
                if (currentCrusherLevel < crushers.Count)
                {
                    // Only a fully repaired part can be upgraded; at 95 the call ends here
                    // silently.
                    if (crusherDurability == maxDurability)
                    {
                        confirmationOpen = true;
                    }
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage(maxMessage);
                }
               
            }

            if (itemId == "Table")
            {
                if (currentTableLevel < tables.Count)
                {
                    if (tableDurability == maxDurability)
                    {
                        confirmationOpen = true;
                    }
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage(maxMessage);
                }
                
            }

            if (itemId == "Pump")
            {
                if (currentPumpLevel < pumps.Count)
                {
                    if (pumpDurability == maxDurability)
                    {
                        confirmationOpen = true;
                    }
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage(maxMessage);
                }
                
            }

            if (itemId == "Gear")
            {
                if (currentGearLevel < gear1partsLongPoles.Count)
                {
                    if (gearDurability == maxDurability)
                    {
                        confirmationOpen = true;
                    }
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage(maxMessage);
                }

            }

            if (itemId == "Frame")
            {
                if (currentFrameLevel < frames.Count)
                {
                    if (frameDurability == maxDurability)
                    {
                        confirmationOpen = true;
                    }
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage(maxMessage);
                }
            }

            // From here on the item has passed every check, so the window is shown and filled in.
            if (confirmationOpen == true)
            {
                // confirm that the button is being shown on the confirmation window
                SoundManager.soundInstance.CurtainShowSoundFunction();

                GameManager.gameInstance.SwitchCurrencyFunction(0, false);
                // Resetting the key just before assigning it does not change the result; the key
                // ends up as itemId.
                currentItemForConfirmation = "";
                currentItemForConfirmation = itemId;

                confirmationHolder.SetActive(true);

                int currentUpgradePrice = 0;


                if (itemId == "Crusher")
                {
                    titleText.text = "UPGRADE PISTON";

                    descText.text = "INCREASES PISTON HEAD STRENGTH, TAKING LESS DAMAGE";

                    // The target level is one above the current one, so a level 2 piston reads "TO
                    // LEVEL 3".
                    toLevelText.text = "TO LEVEL " + (currentCrusherLevel + 1) + "";

                    currentUpgradePrice = crusherPrices[currentCrusherLevel - 1];
                    
                }
                if (itemId == "Table")
                {
                    titleText.text = "UPGRADE TABLE";

                    descText.text = "INCREASES TABLE STRENGTH, TAKING LESS DAMAGE";

                    toLevelText.text = "TO LEVEL " + (currentTableLevel + 1) + "";

                    currentUpgradePrice = tablePrices[currentTableLevel - 1];

                }
                if (itemId == "Pump")
                {
                    titleText.text = "UPGRADE PUMP";

                    descText.text = "INCREASES PUMP STRENGTH, TAKING LESS DAMAGE";

                    toLevelText.text = "TO LEVEL " + (currentPumpLevel + 1) + "";
                    currentUpgradePrice = pumpPrices[currentPumpLevel - 1];
                }
                if (itemId == "Frame")
                {
                    titleText.text = "UPGRADE FRAME";

                    descText.text = "INCREASES FRAME CAPACITY AND STRENGTH, TAKING LESS DAMAGE";

                    currentUpgradePrice = framePrices[currentFrameLevel - 1];

                    toLevelText.text = "TO LEVEL " + (currentFrameLevel + 1) + "";

                }
                if (itemId == "Gear")
                {
                    titleText.text = "UPGRADE CYLINDER";

                    descText.text = "INCREASES PRESSING SPEED AND CYLINDER STRENGTH, TAKING LESS DAMAGE";

                    currentUpgradePrice = gearPrices[currentGearLevel - 1];

                    toLevelText.text = "TO LEVEL " + (currentGearLevel + 1) + "";
                }

                // Unlike the upgrade button, this text shows the plain number without K or M
                // shortening.
                priceText.text = "" + currentUpgradePrice + "";

                // ConfirmUpgrade charges this stored price, so it stays tied to what the window
                // showed.
                currentItemPrice = currentUpgradePrice;

            }
        }
        else
        {
            GameManager.gameInstance.ShowPopUpMessage(frameMessage);
        }
        
    }

    /// <summary>
    /// Buys the upgrade shown in the confirmation window. With enough money it charges
    /// currentItemPrice, saves money and the new level, plays delayed particles and refreshes every
    /// view. Otherwise it shows a pop-up and closes the window.
    /// </summary>
    public void ConfirmUpgrade()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        SoundManager.soundInstance.CurtainHideSoundFunction();

        // Money exactly equal to the price is enough.
        if (GameManager.money >= currentItemPrice)
        {
            confirmationAnimator.SetInteger("State", 1);

            StartCoroutine(CloseConfirmationHolderWithDelay());

            // Money is lowered before AddMoneyVisually, which works out the on-screen starting
            // value by backing the change out of the new total.
            GameManager.money -= currentItemPrice;
           
            SoundManager.soundInstance.PurchaseSoundFunction();

            GameManager.gameInstance.SaveMoney();

            // A negative amount makes the counter run downwards from the old total to the new one.
            AddMoneyVisually(-currentItemPrice);

            // Only the selected part's level goes up by one, and it is saved straight away under
            // the same key ReadLevels uses.
            if (currentItemForConfirmation == "Crusher")
            {
                currentCrusherLevel += 1;
                PlayerPrefs.SetInt("CrusherLevel", currentCrusherLevel);
            }

            if (currentItemForConfirmation == "Table")
            {
                currentTableLevel += 1;
                PlayerPrefs.SetInt("TableLevel", currentTableLevel);
            }

            if (currentItemForConfirmation == "Pump")
            {
                currentPumpLevel += 1;
                PlayerPrefs.SetInt("PumpLevel", currentPumpLevel);

            }

            if (currentItemForConfirmation == "Gear")
            {
                currentGearLevel += 1;
                PlayerPrefs.SetInt("GearLevel", currentGearLevel);
            }

            if (currentItemForConfirmation == "Frame")
            {
                currentFrameLevel += 1;
                PlayerPrefs.SetInt("FrameLevel", currentFrameLevel);
            }

            // Particles start after 0.15 s, giving the rebuilt level object time to appear first.
            StartCoroutine(SlightDelay(currentItemForConfirmation));
            
            UpdateLevelsOnButtons();

            // Reselecting the same part updates the price and level text to the next level and
            // rebuilds the objects, so the old level object is hidden and the new one shown.
            ChangeUpgradeButtonAndCameraView(currentItemForConfirmation);

            UpdateVisuals(false, false, "empty", false, true);
        }
        else
        {
            // Not enough money: the pop-up is shown and the window closes the same way as on
            // cancel.
            string notEnoughMessage = "NOT ENOUGH MONEY";
            GameManager.gameInstance.ShowPopUpMessage(notEnoughMessage);
            StartCoroutine(CloseConfirmationHolderWithDelay());
            confirmationAnimator.SetInteger("State", 1);
        }
    }

    /// <summary>
    /// Waits 0.15 s, then plays the upgrade particles for the given part.
    /// </summary>
    IEnumerator SlightDelay(string id)
    {
        yield return new WaitForSeconds(0.15f);
        UpgradeParticles(id);
    }

    /// <summary>
    /// Plays the particle system of the named part, or all five for "All"; any other string plays
    /// nothing.
    /// </summary>
    public void UpgradeParticles(string id)
    {
        if (id == "Table" || id == "All")
        {
            tableUpgradeParticles.Play();
        }

        if (id == "Gear" || id == "All")
        {
            gearUpgradeParticles.Play();
        }

        if(id == "Frame" || id == "All")
        {
            frameUpgradeParticles.Play();
        }

        if (id == "Pump" || id == "All")
        {
            pumpUpgradeParticles.Play();
        }

        if (id == "Crusher" || id == "All")
        {
            crusherUpgradeParticles.Play();
        }

    }

    /// <summary>
    /// Waits 0.5 s for the close animation. It only turns the holder off if the animator is still
    /// in State 1, so a State change during the wait keeps the window open.
    /// </summary>
    IEnumerator CloseConfirmationHolderWithDelay()
    {
        yield return new WaitForSeconds(0.5f);

        // closed normally, not through religation, so can close it here
        if (confirmationAnimator.GetInteger("State") == 1)
        {
            confirmationHolder.SetActive(false);
        }
    }


    /// <summary>
    /// Redraws the whole machine from the statics. For each part it activates the object for the
    /// current level, hides its damage-state children and turns on the one child for the durability
    /// band. It then sizes and colours the workshop fills and the upgrade button fill, and sets the
    /// upgrade button to "upgrade" or "tap to repair". breaking, breakingItem and cameraShake add
    /// particles and camera shakes for the named part, and loadingCorrectParents first hides the
    /// other level objects.
    /// </summary>
    public void UpdateVisuals(bool fixing, bool breaking, string breakingItem, bool cameraShake, bool loadingCorrectParents)
    {

        // CRUSHER

        if (crusherDurability < 0)
        {
            // Negative values left by damage are floored here, so the band chains below always
            // land on a branch; the last branch needs exactly 0.
            crusherDurability = 0;
        }
        if (tableDurability < 0)
        {
            tableDurability = 0;
        }
        if (gearDurability < 0)
        {
            gearDurability = 0;
        }
        if (frameDurability < 0)
        {
            frameDurability = 0;
        }
        if (pumpDurability < 0)
        {
            pumpDurability = 0;
        }


        //visuals:
        if(loadingCorrectParents == true)
        {
            // Only needed when the level may have changed; otherwise just the current level's
            // object is touched.
            foreach (GameObject go in crushers)
            {
                go.SetActive(false);
            }
        }
        

        // Level L uses element L-1, so a level outside 1..crushers.Count throws here.
        GameObject crusher = crushers[currentCrusherLevel - 1];
        crusher.SetActive(true);

        // Every child except index 6 is hidden. Index 6 is the child the breaking branches
        // activate and play as a particle system, so a running effect is not cut off by the reset.
        foreach (Transform child in crusher.transform)
        {
            if(child.GetSiblingIndex() != 6)
            {
                child.gameObject.SetActive(false);
            }
            
        }

        // Bands use strict comparisons: 80 shows child 1, exactly 75 shows child 2, 30 shows child
        // 3, 10 shows child 4 and 0 shows child 5.
        if (crusherDurability > 75)
        {
            crusher.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (crusherDurability > 50)
        {
            crusher.transform.GetChild(2).gameObject.SetActive(true);

            // Breaking effects only run for the part named in breakingItem and only below the top
            // band; above 75 no effect plays.
            if (breaking == true && breakingItem == "Crusher")
            {
                crusher.transform.GetChild(6).gameObject.SetActive(true);
                crusher.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if(cameraShake == true)
                {
                    // The shake runs only when the caller asked for it as well as for the breaking
                    // effect.
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
           
        }
        else if (crusherDurability > 25)
        {
            crusher.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Crusher")
            {
                crusher.transform.GetChild(6).gameObject.SetActive(true);
                crusher.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (crusherDurability > 0)
        {
            crusher.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Crusher")
            {
                crusher.transform.GetChild(6).gameObject.SetActive(true);
                crusher.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (crusherDurability == 0)
        {
            crusher.transform.GetChild(5).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Crusher")
            {
                crusher.transform.GetChild(6).gameObject.SetActive(true);
                crusher.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }



        // TABLE

        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in tables)
            {
                go.SetActive(false);
            }
        }
        

        // Same level lookup as the crusher: element currentTableLevel - 1, and the level must be
        // within the list.
        GameObject table = tables[currentTableLevel - 1];
        table.SetActive(true);

        foreach (Transform child in table.transform)
        {
            if(child.GetSiblingIndex() != 6)
            {
                child.gameObject.SetActive(false);
            }    
            
        }

        // Unlike the crusher, the table's child 0 is turned back on at every durability, so it
        // shows alongside whichever damage child is chosen.
        table.transform.GetChild(0).gameObject.SetActive(true);

        if (tableDurability > 75)
        {
            table.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (tableDurability > 50)
        {
            table.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Table")
            {
                table.transform.GetChild(6).gameObject.SetActive(true);
                table.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }

        }
        else if (tableDurability > 25)
        {
            table.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Table")
            {
                table.transform.GetChild(6).gameObject.SetActive(true);
                table.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (tableDurability > 0)
        {
            table.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Table")
            {
                table.transform.GetChild(6).gameObject.SetActive(true);
                table.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (tableDurability == 0)
        {
            table.transform.GetChild(5).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Table")
            {
                table.transform.GetChild(6).gameObject.SetActive(true);
                table.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }

        
        
        // PUMP

        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in pumps)
            {
                go.SetActive(false);
            }
        }
        

        // The pump's reset loop below hides every child, including index 6, which its breaking
        // branches turn back on.
        GameObject pump = pumps[currentPumpLevel - 1];
        pump.SetActive(true);

        foreach (Transform child in pump.transform)
        {
            child.gameObject.SetActive(false);
        }

        // Child 0 stays visible at every durability, as with the table.
        pump.transform.GetChild(0).gameObject.SetActive(true);

        if (pumpDurability > 75)
        {
            pump.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (pumpDurability > 50)
        {
            pump.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Pump")
            {
                // Pump breaking plays its particle child but has no camera shake branch, unlike
                // the other parts.
                pump.transform.GetChild(6).gameObject.SetActive(true);
                pump.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();
            }
        }
        else if (pumpDurability > 25)
        {
            pump.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Pump")
            {
                pump.transform.GetChild(6).gameObject.SetActive(true);
                pump.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();
            }
        }
        else if (pumpDurability > 0)
        {
            pump.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Pump")
            {
                pump.transform.GetChild(6).gameObject.SetActive(true);
                pump.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();
            }
        }
        else if (pumpDurability == 0)
        {
            pump.transform.GetChild(5).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Pump")
            {
                pump.transform.GetChild(6).gameObject.SetActive(true);
                pump.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();
            }
        }
        

        // FRAME
        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in frames)
            {
                go.SetActive(false);
            }
        }


        // The frame keeps child 6 out of the reset and, like the crusher, does not force child 0
        // on.
        GameObject frame = frames[currentFrameLevel - 1];
        frame.SetActive(true);
        foreach (Transform child in frame.transform)
        {
            if(child.GetSiblingIndex() != 6)
            {
                child.gameObject.SetActive(false);
            }
            
        }


        if (frameDurability > 75)
        {
            frame.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (frameDurability > 50)
        {
            frame.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Frame")
            {
                frame.transform.GetChild(6).gameObject.SetActive(true);
                frame.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (frameDurability > 25)
        {
            frame.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Frame")
            {
                frame.transform.GetChild(6).gameObject.SetActive(true);
                frame.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (frameDurability > 0)
        {
            frame.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Frame")
            {
                frame.transform.GetChild(6).gameObject.SetActive(true);
                frame.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (frameDurability == 0)
        {
            frame.transform.GetChild(5).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Frame")
            {
                frame.transform.GetChild(6).gameObject.SetActive(true);
                frame.transform.GetChild(6).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        



        // GEAR PART 1
        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in gear1partsLongPoles)
            {
                go.SetActive(false);
            }
        }
        

        // Gear part 1 uses children 0-4 for the bands and child 5 as its particle effect, so the
        // reset skips index 5.
        GameObject gear1 = gear1partsLongPoles[currentGearLevel - 1];
        gear1.SetActive(true);
        foreach (Transform child in gear1.transform)
        {
            if(child.GetSiblingIndex() != 5)
            {
                child.gameObject.SetActive(false);
            }
            
        }

        // Gear bands are shifted down by one against the other parts: above 75 shows child 0 and
        // exactly 0 shows child 4.
        if (gearDurability > 75)
        {

            gear1.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (gearDurability > 50)
        {
            gear1.transform.GetChild(1).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear1.transform.GetChild(5).gameObject.SetActive(true);
                gear1.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 25)
        {
            gear1.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear1.transform.GetChild(5).gameObject.SetActive(true);
                gear1.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();
                
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 0)
        {
            gear1.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear1.transform.GetChild(5).gameObject.SetActive(true);
                gear1.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability == 0)
        {
            gear1.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear1.transform.GetChild(5).gameObject.SetActive(true);
                gear1.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }



        // GEAR PART 2
        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in gear2partsPole2s)
            {
                go.SetActive(false);
            }
        }
        

        // Gear part 2 has no particle child in use; its reset hides all children, and breaking
        // only shakes the camera.
        GameObject gear2 = gear2partsPole2s[currentGearLevel - 1];
        gear2.SetActive(true);
        foreach (Transform child in gear2.transform)
        {
            child.gameObject.SetActive(false);
        }

        if (gearDurability > 75)
        {

            gear2.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (gearDurability > 50)
        {
            gear2.transform.GetChild(1).gameObject.SetActive(true);

            // For gear part 2, breaking shakes the camera when asked and turns nothing else on.
            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 25)
        {
            gear2.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 0)
        {
            gear2.transform.GetChild(3).gameObject.SetActive(true);
            
            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability == 0)
        {
            gear2.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        


        // GEAR PART 3
        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in gear3partsPole3s)
            {
                go.SetActive(false);
            }
        }

        // Gear part 3 mirrors gear part 1: bands on children 0-4 and a particle effect on child 5.
        GameObject gear3 = gear3partsPole3s[currentGearLevel - 1];
        gear3.SetActive(true);
        foreach (Transform child in gear3.transform)
        {
            if(child.GetSiblingIndex() != 5)
            {
                child.gameObject.SetActive(false);
            }
            
        }

        if (gearDurability > 75)
        {

            gear3.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (gearDurability > 50)
        {
            gear3.transform.GetChild(1).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear3.transform.GetChild(5).gameObject.SetActive(true);
                gear3.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
            
        }
        else if (gearDurability > 25)
        {
            gear3.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear3.transform.GetChild(5).gameObject.SetActive(true);
                gear3.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 0)
        {
            gear3.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear3.transform.GetChild(5).gameObject.SetActive(true);
                gear3.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability == 0)
        {
            gear3.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                gear3.transform.GetChild(5).gameObject.SetActive(true);
                gear3.transform.GetChild(5).gameObject.GetComponent<ParticleSystem>().Play();

                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        


        // GEAR PART 4
        //visuals:
        if (loadingCorrectParents == true)
        {
            foreach (GameObject go in gear4partsPole4s)
            {
                go.SetActive(false);
            }
        }

        // Gear part 4 mirrors gear part 2: all children reset and breaking only shakes the camera.
        GameObject gear4 = gear4partsPole4s[currentGearLevel - 1];
        gear4.SetActive(true);
        foreach (Transform child in gear4.transform)
        {
            child.gameObject.SetActive(false);
        }

        if (gearDurability > 75)
        {

            gear4.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (gearDurability > 50)
        {
            gear4.transform.GetChild(1).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 25)
        {
            gear4.transform.GetChild(2).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability > 0)
        {
            gear4.transform.GetChild(3).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        else if (gearDurability == 0)
        {
            gear4.transform.GetChild(4).gameObject.SetActive(true);

            if (breaking == true && breakingItem == "Gear")
            {
                if (cameraShake == true)
                {
                    GameManager.gameInstance.ShakeCamera(-2, false);
                }
            }
        }
        

        //FILLS 
        pumpDuraFill.transform.localScale = new Vector3(pumpDurability / maxDurability, 1, 1);
        // The fill colour bands use >=, so a durability of exactly 75 is green here while the
        // model above shows its second band. The x-scale is durability / 100, so 40 gives a fill
        // 0.4 wide.
        if (pumpDurability >= 75)
        {
            pumpDuraFill.sprite = greenFill;
        }
        else if (pumpDurability >= 50)
        {
            pumpDuraFill.sprite = yellowFill;
        }
        else if (pumpDurability >= 25)
        {
            pumpDuraFill.sprite = orangeFill;
        }
        else if (pumpDurability >= 0)
        {
            pumpDuraFill.sprite = redFill;
        }

        // The workshop X marker shows only at exactly 0, which the floor at the top of this method
        // makes reachable.
        if (pumpDurability == 0)
        {
            pumpWorkshopX.SetActive(true);
        }
        else
        {
            pumpWorkshopX.SetActive(false);
        }


        // The crusher fill follows the same scale and colour bands as the pump fill.
        crusherDuraFill.transform.localScale = new Vector3(crusherDurability / maxDurability, 1, 1);
        if (crusherDurability >= 75)
        {
            crusherDuraFill.sprite = greenFill;
        }
        else if (crusherDurability >= 50)
        {
            crusherDuraFill.sprite = yellowFill;
        }
        else if (crusherDurability >= 25)
        {
            crusherDuraFill.sprite = orangeFill;
        }
        else if (crusherDurability >= 0)
        {
            crusherDuraFill.sprite = redFill;
        }

        if (crusherDurability == 0)
        {
            crusherWorkshopX.SetActive(true);
        }
        else
        {
            crusherWorkshopX.SetActive(false);
        }

        tableDuraFill.transform.localScale = new Vector3(tableDurability / maxDurability, 1, 1);
        if (tableDurability >= 75)
        {
            tableDuraFill.sprite = greenFill;
        }
        else if (tableDurability >= 50)
        {
            tableDuraFill.sprite = yellowFill;
        }
        else if (tableDurability >= 25)
        {
            tableDuraFill.sprite = orangeFill;
        }
        else if (tableDurability >= 0)
        {
            tableDuraFill.sprite = redFill;
        }

        if (tableDurability == 0)
        {
            tableWorkshopX.SetActive(true);
        }
        else
        {
            tableWorkshopX.SetActive(false);
        }

        gearDuraFill.transform.localScale = new Vector3(gearDurability / maxDurability, 1, 1);
        if (gearDurability >= 75)
        {
            gearDuraFill.sprite = greenFill;
        }
        else if (gearDurability >= 50)
        {
            gearDuraFill.sprite = yellowFill;
        }
        else if (gearDurability >= 25)
        {
            gearDuraFill.sprite = orangeFill;
        }
        else if (gearDurability >= 0)
        {
            gearDuraFill.sprite = redFill;
        }
        if (gearDurability == 0)
        {
            gearWorkshopX.SetActive(true);
        }
        else
        {
            gearWorkshopX.SetActive(false);
        }

        frameDuraFill.transform.localScale = new Vector3(frameDurability / maxDurability, 1, 1);
        if (frameDurability >= 75)
        {
            frameDuraFill.sprite = greenFill;
        }
        else if (frameDurability >= 50)
        {
            frameDuraFill.sprite = yellowFill;
        }
        else if (frameDurability >= 25)
        {
            frameDuraFill.sprite = orangeFill;
        }
        else if (frameDurability >= 0)
        {
            frameDuraFill.sprite = redFill;
        }
        if (frameDurability == 0)
        {
            frameWorkshopX.SetActive(true);
        }
        else
        {
            frameWorkshopX.SetActive(false);
        }

        // With no part selected the upgrade button fill stays at 0 width with the red sprite.
        float durability = 0;
        
        if(currentItemForConfirmation == "Crusher")
        {
            durability = crusherDurability;
        }
        else if (currentItemForConfirmation == "Table")
        {
            durability = tableDurability;
        }
        else if (currentItemForConfirmation == "Gear")
        {
            durability = gearDurability;
        }
        else if (currentItemForConfirmation == "Pump")
        {
            durability = pumpDurability;
        }
        else if (currentItemForConfirmation == "Frame")
        {
            durability = frameDurability; 
        }

        // Same scale and colour rules as the part fills, applied to the selected part's
        // durability.
        upgradeButtonDuraFill.transform.localScale = new Vector3(durability / maxDurability, 1, 1);
        if (durability >= 75)
        {
            upgradeButtonDuraFill.sprite = greenFill;
        }
        else if (durability >= 50)
        {
            upgradeButtonDuraFill.sprite = yellowFill;
        }
        else if (durability >= 25)
        {
            upgradeButtonDuraFill.sprite = orangeFill;
        }
        else if (durability >= 0)
        {
            upgradeButtonDuraFill.sprite = redFill;
        }

        // The top-bar fills are refreshed here too, so they match the values just floored above.
        UpdateFillsAllTheTime();

        // The repair hint is managed only while the workshop is open; otherwise the button objects
        // keep their last state.
        if (workshopHolder.activeInHierarchy == true)
        {
            // The default is the upgrade control; a selected part below full durability switches
            // it to the hint, which matches the full-durability rule in OpenUpgradeConfirmation.
            upgradeButtonInfo.SetActive(false);
            upgradeButtonUpgrade.SetActive(true);
            if (currentItemForConfirmation == "Crusher")
            {
                if(crusherDurability < maxDurability)
                {
                    upgradeButtonInfo.SetActive(true);
                    upgradeButtonUpgrade.SetActive(false);
                    upgradeButtonInfoText.text = "TAP THE PISTON TO REPAIR";
                }
                
            }
            if (currentItemForConfirmation == "Table")
            {
                if(tableDurability < maxDurability)
                {
                    upgradeButtonInfo.SetActive(true);
                    upgradeButtonUpgrade.SetActive(false);
                    upgradeButtonInfoText.text = "TAP THE TABLE TO REPAIR";
                }

            }
            if (currentItemForConfirmation == "Frame")
            {
                if(frameDurability < maxDurability)
                {
                    upgradeButtonInfo.SetActive(true);
                    upgradeButtonUpgrade.SetActive(false);
                    upgradeButtonInfoText.text = "TAP THE FRAME TO REPAIR";
                }

            }
            if (currentItemForConfirmation == "Gear")
            {
                if(gearDurability < maxDurability)
                {
                    upgradeButtonInfo.SetActive(true);
                    upgradeButtonUpgrade.SetActive(false);
                    upgradeButtonInfoText.text = "TAP THE CYLINDER TO REPAIR";
                }

            }
            if (currentItemForConfirmation == "Pump")
            {
                if(pumpDurability < maxDurability)
                {
                    upgradeButtonInfo.SetActive(true);
                    upgradeButtonUpgrade.SetActive(false);
                    upgradeButtonInfoText.text = "TAP THE PUMP TO REPAIR";
                }

            }
        }

        // Second top-bar refresh at the end, after the button state is set.
        UpdateFillsAllTheTime();
    }

    /// <summary>
    /// Redraws the five top-bar fills from the statics, using the same width and colour rules as
    /// the workshop fills plus an X marker at exactly 0. It ends by reapplying the frozen sprite
    /// when GameManager.frozenMeterIsOn is set, so a redraw never leaves a frozen meter coloured.
    /// </summary>
    public void UpdateFillsAllTheTime()
    {
        // ingame top bar

        ingamePumpDuraFill.transform.localScale = new Vector3(pumpDurability / maxDurability, 1, 1);
        // Unlike UpdateVisuals this method does not floor negatives; a value below 0 matches none
        // of the colour branches and keeps the previous sprite.
        if (pumpDurability >= 75)
        {
            ingamePumpDuraFill.sprite = greenFill;
        }
        else if (pumpDurability >= 50)
        {
            ingamePumpDuraFill.sprite = yellowFill;
        }
        else if (pumpDurability >= 25)
        {
            ingamePumpDuraFill.sprite = orangeFill;
        }
        else if (pumpDurability >= 0)
        {
            ingamePumpDuraFill.sprite = redFill;
        }
        // The X marker requires exactly 0, which is the value UpdateVisuals and the other clamps
        // leave for a broken part.
        if (pumpDurability == 0)
        {
            pumpTopBarX.SetActive(true);
        }
        else
        {
            pumpTopBarX.SetActive(false);
        }

        ingameCrusherDuraFill.transform.localScale = new Vector3(crusherDurability / maxDurability, 1, 1);
        if (crusherDurability >= 75)
        {
            ingameCrusherDuraFill.sprite = greenFill;
        }
        else if (crusherDurability >= 50)
        {
            ingameCrusherDuraFill.sprite = yellowFill;
        }
        else if (crusherDurability >= 25)
        {
            ingameCrusherDuraFill.sprite = orangeFill;
        }
        else if (crusherDurability >= 0)
        {
            ingameCrusherDuraFill.sprite = redFill;
        }
        if (crusherDurability == 0)
        {
            crusherTopBarX.SetActive(true);
        }
        else
        {
            crusherTopBarX.SetActive(false);
        }

        ingameTableDuraFill.transform.localScale = new Vector3(tableDurability / maxDurability, 1, 1);
        if (tableDurability >= 75)
        {
            ingameTableDuraFill.sprite = greenFill;
        }
        else if (tableDurability >= 50)
        {
            ingameTableDuraFill.sprite = yellowFill;
        }
        else if (tableDurability >= 25)
        {
            ingameTableDuraFill.sprite = orangeFill;
        }
        else if (tableDurability >= 0)
        {
            ingameTableDuraFill.sprite = redFill;
        }
        if (tableDurability == 0)
        {
            tableTopBarX.SetActive(true);
        }
        else
        {
            tableTopBarX.SetActive(false);
        }

        ingameGearDuraFill.transform.localScale = new Vector3(gearDurability / maxDurability, 1, 1);
        if (gearDurability >= 75)
        {
            ingameGearDuraFill.sprite = greenFill;
        }
        else if (gearDurability >= 50)
        {
            ingameGearDuraFill.sprite = yellowFill;
        }
        else if (gearDurability >= 25)
        {
            ingameGearDuraFill.sprite = orangeFill;
        }
        else if (gearDurability >= 0)
        {
            ingameGearDuraFill.sprite = redFill;
        }
        if (gearDurability == 0)
        {
            gearTopBarX.SetActive(true);
        }
        else
        {
            gearTopBarX.SetActive(false);
        }

        ingameFrameDuraFill.transform.localScale = new Vector3(frameDurability / maxDurability, 1, 1);
        if (frameDurability >= 75)
        {
            ingameFrameDuraFill.sprite = greenFill;
        }
        else if (frameDurability >= 50)
        {
            ingameFrameDuraFill.sprite = yellowFill;
        }
        else if (frameDurability >= 25)
        {
            ingameFrameDuraFill.sprite = orangeFill;
        }
        else if (frameDurability >= 0)
        {
            ingameFrameDuraFill.sprite = redFill;
        }
        if (frameDurability == 0)
        {
            frameTopBarX.SetActive(true);
        }
        else
        {
            frameTopBarX.SetActive(false);
        }

        // The freeze is applied after the colour sprites so it wins for the current frame.
        if(GameManager.frozenMeterIsOn == true)
        {
            FreezeFills();
        }
        
    }

    //TESTER
    public void WeakenItemsTest()
    {
        // Takes maxDurability / 10, that is 10 points, from every part; 45 becomes 35 and 5
        // becomes -5 before the floor below.
        crusherDurability -= (maxDurability / 10);
        tableDurability -= (maxDurability / 10);
        pumpDurability -= (maxDurability / 10);
        frameDurability -= (maxDurability / 10);
        gearDurability -= (maxDurability / 10);

        // Floors the results at 0 so the later band checks and X markers see a valid value.
        if (crusherDurability < 0)
        {
            crusherDurability = 0;
        }
        if (tableDurability < 0)
        {
            tableDurability = 0;
        }
        if (pumpDurability < 0)
        {
            pumpDurability = 0;
        }
        if (frameDurability < 0)
        {
            frameDurability = 0;
        }
        if (gearDurability < 0)
        {
            gearDurability = 0;
        }
        
        // breaking is true but the item is "empty", which matches no part, so no particle or shake
        // branch runs; only the models and fills update.
        UpdateVisuals(false, true, "empty", true, false);

    }


    /// <summary>
    /// Runs every frame. It sets three animators from the durabilities and the repairs and freezes
    /// counters, handles tap-to-repair while the workshop is open, and keeps the top-bar fills live
    /// while the game runs.
    /// </summary>
    private void Update()
    {
        // State 1 while any part is below 25, otherwise 0.
        if (CheckIfAnyPartIsCloseToBrekaing() == true)
        {
            fullRepairButtonAnimator.SetInteger("State", 1);
        }
        else
        {
            fullRepairButtonAnimator.SetInteger("State", 0);
        }

        // State 1 when no repairs are left; the freeze animator below follows the same rule for
        // freezes.
        if (GameManager.repairs == 0)
        {
            fullRepairSymbolAnimator.SetInteger("State", 1);
        }
        else
        {
            fullRepairSymbolAnimator.SetInteger("State", 0);
        }

        if (GameManager.freezes == 0)
        {
            freezeSymbolAnimator.SetInteger("State", 1);
        }
        else
        {
            freezeSymbolAnimator.SetInteger("State", 0);
        }
        
        

        //part durability managing
        if (Input.GetMouseButtonDown(0) && workshopHolder.activeInHierarchy)
        {
            // tap to fix part items

            LayerMask lm = nothing;

            // The mask follows the selected part, so taps can only hit that part's layer; with no
            // selection the mask stays nothing.
            if (currentItemForConfirmation == "Crusher")
            {
                lm = onlyCrusher;
            }

            if (currentItemForConfirmation == "Table")
            {
                lm = onlyTable;
            }

            if (currentItemForConfirmation == "Pump")
            {
                lm = onlyPump;
            }

            if (currentItemForConfirmation == "Gear")
            {
                lm = onlyGear;
            }

            if (currentItemForConfirmation == "Frame")
            {
                lm = onlyFrame;
            }

            RaycastHit hit;

            // The ray goes from the main camera through the mouse position at the frame of the
            // press.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // An infinite-length ray restricted to the selected part's layers.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, lm))
            {
                // Set by whichever repair branch ran; it gates the shared effects and the save at
                // the end.
                bool tapped = false;
                // Both the selection and the hit collider's tag must name the same part.
                if (currentItemForConfirmation == "Table" && hit.collider.tag == "Table")
                {
                    // Taps on a part that is already full do nothing, not even the effects.
                    if (tableDurability < maxDurability)
                    {
                        tableDurability += fixAmount;

                        // While the tutorial is not completed each table tap adds fixAmount twice,
                        // so 10 instead of 5.
                        if (GameManager.completedTutorial == false)
                        {
                            tableDurability += fixAmount;

                        }

                        // Counts the tap in the per-part statistic; the shared repair-click count
                        // is added further down.
                        DataCollection.dataInstance.AddData(DataCollection.extrasTableRepairClicks, 1, 0);


                        tapped = true;

                        // Clamps to 100 so an extra tap near the top, such as 98 + 5, ends at
                        // exactly 100. The exact-equality checks elsewhere depend on this.
                        if (tableDurability > maxDurability)
                        {
                            tableDurability = maxDurability;
                        }

                        // The final-repair sound plays on the tap that reaches exactly full.
                        if (tableDurability == maxDurability)
                        {
                            SoundManager.soundInstance.FinalRepairTouchFunction();
                        }

                        // These checks run in rising order, so the optimizer ends at the highest
                        // threshold reached. 60 gives 50 and 100 gives 100, while a value below 25
                        // leaves the optimizer unchanged.
                        if (tableDurability >= 25)
                        {
                            tableOptimizer = 25;
                        }
                        if (tableDurability >= 50)
                        {
                            tableOptimizer = 50;
                        }
                        if (tableDurability >= 75)
                        {
                            tableOptimizer = 75;
                        }
                        if (tableDurability >= 100)
                        {
                            tableOptimizer = 100;
                        }


                        // A light shake and a bounce of the table's top-bar meter give feedback
                        // for each tap.
                        GameManager.gameInstance.ShakeCamera(-1, false);
                        BounceTopBarFills("Table");

                        // fixing is true and breaking false, so the redraw changes models and
                        // fills without any breaking effects.
                        UpdateVisuals(true, false, "Table", false, false);

                    }
                }


                // The pump repair follows the table rules but has no tutorial doubling.
                if (currentItemForConfirmation == "Pump" && hit.collider.tag == "Pump")
                {
                    if (pumpDurability < maxDurability)
                    {
                        pumpDurability += fixAmount;

                        DataCollection.dataInstance.AddData(DataCollection.extrasPumpRepairClicks, 1, 0);


                        tapped = true;

                        if (pumpDurability > maxDurability)
                        {
                            pumpDurability = maxDurability;
                        }

                        if (pumpDurability == maxDurability)
                        {
                            SoundManager.soundInstance.FinalRepairTouchFunction();
                        }


                        if (pumpDurability >= 25)
                        {
                            pumpOptimizer = 25;
                        }
                        if (pumpDurability >= 50)
                        {
                            pumpOptimizer = 50;
                        }
                        if (pumpDurability >= 75)
                        {
                            pumpOptimizer = 75;
                        }
                        if (pumpDurability >= 100)
                        {
                            pumpOptimizer = 100;
                        }

                        GameManager.gameInstance.ShakeCamera(-1, false);
                        BounceTopBarFills("Pump");
                        UpdateVisuals(true, false, "Pump", false, false);
                    }
                }

                // The crusher repair follows the same add, clamp, sound and optimizer steps.
                if (currentItemForConfirmation == "Crusher" && hit.collider.tag == "Crusher")
                {
                    if (crusherDurability < maxDurability)
                    {
                        crusherDurability += fixAmount;

                        DataCollection.dataInstance.AddData(DataCollection.extrasCrusherRepairClicks, 1, 0);

                        tapped = true;

                        if (crusherDurability > maxDurability)
                        {
                            crusherDurability = maxDurability;
                        }

                        if (crusherDurability == maxDurability)
                        {
                            SoundManager.soundInstance.FinalRepairTouchFunction();
                        }


                        if (crusherDurability >= 25)
                        {
                            crusherOptimizer = 25;
                        }
                        if (crusherDurability >= 50)
                        {
                            crusherOptimizer = 50;
                        }
                        if (crusherDurability >= 75)
                        {
                            crusherOptimizer = 75;
                        }
                        if (crusherDurability >= 100)
                        {
                            crusherOptimizer = 100;
                        }

                        GameManager.gameInstance.ShakeCamera(-1, false);

                        BounceTopBarFills("Crusher");

                        UpdateVisuals(true, false, "Crusher", false, false);
                    }
                }

                // The gear repair follows the same steps; only the order of setting tapped and the
                // statistic differs.
                if (currentItemForConfirmation == "Gear" && hit.collider.tag == "Gear")
                {
                    if (gearDurability < maxDurability)
                    {

                        gearDurability += fixAmount;
                        tapped = true;

                        DataCollection.dataInstance.AddData(DataCollection.extrasGearRepairClicks, 1, 0);

                        if (gearDurability > maxDurability)
                        {
                            gearDurability = maxDurability;
                        }

                        if (gearDurability == maxDurability)
                        {
                            SoundManager.soundInstance.FinalRepairTouchFunction();
                        }

                        if (gearDurability >= 25)
                        {
                            gearOptimizer = 25;
                        }
                        if (gearDurability >= 50)
                        {
                            gearOptimizer = 50;
                        }
                        if (gearDurability >= 75)
                        {
                            gearOptimizer = 75;
                        }
                        if (gearDurability >= 100)
                        {
                            gearOptimizer = 100;
                        }

                        GameManager.gameInstance.ShakeCamera(-1, false);
                        BounceTopBarFills("Gear");
                        UpdateVisuals(true, false, "Gear", false, false);
                    }
                }

                // The frame repair follows the same steps as the other parts.
                if (currentItemForConfirmation == "Frame" && hit.collider.tag == "Frame")
                {
                    if (frameDurability < maxDurability)
                    {

                        frameDurability += fixAmount;
                        tapped = true;

                        DataCollection.dataInstance.AddData(DataCollection.extrasFrameRepairClicks, 1, 0);

                        if (frameDurability > maxDurability)
                        {
                            frameDurability = maxDurability;
                        }

                        if (frameDurability == maxDurability)
                        {
                            SoundManager.soundInstance.FinalRepairTouchFunction();
                        }


                        if (frameDurability >= 25)
                        {
                            frameOptimizer = 25;
                        }
                        if (frameDurability >= 50)
                        {
                            frameOptimizer = 50;
                        }
                        if (frameDurability >= 75)
                        {
                            frameOptimizer = 75;
                        }
                        if (frameDurability >= 100)
                        {
                            frameOptimizer = 100;
                        }

                        GameManager.gameInstance.ShakeCamera(-1, false);
                        BounceTopBarFills("Frame");
                        UpdateVisuals(true, false, "Frame", false, false);
                    }
                }

                // EFFECTS

                if (tapped == true)
                {

                    // The overall repair-click statistic, counted once per tap that actually
                    // repaired.
                    DataCollection.dataInstance.AddData(DataCollection.extrasRepairClicks, 1, 0);

                    // Tutorial phase 23 moves on when a tap leaves the table full, whichever part
                    // was tapped.
                    if(GameManager.tutorialPhaseInt == 23)
                    {
                        if(tableDurability == maxDurability)
                        {
                            GameManager.gameInstance.NextTutorialPhase();
                        }
                    }

                    // The repair sound is chosen by the selected part's name.
                    SoundManager.soundInstance.RepairSounds(currentItemForConfirmation);

                    // The flash is placed where the ray hit the part.
                    fixEffect.transform.position = hit.point;
                    fixEffectAnimator.SetTrigger("Flash");

                    // If the first fix system is still playing from a recent tap, the second one
                    // plays, so fast taps each get a visible effect.
                    if (fixParticles.isPlaying == false)
                    {
                        fixParticles.Play();
                    }
                    else
                    {
                        fixParticles2.Play();
                    }

                    // Durabilities are saved here, and SaveOptimizers then writes the optimizers
                    // and the durabilities again.
                    SaveDurabilities();
                    SaveOptimizers();
                }

            }

        }

        

        // Fills only update per frame during play and while no repair-all sequence has turned
        // constantFillUpdateOn off.
        if (GameManager.gameOn == true)
        {
            if (constantFillUpdateOn == true)
            {
                UpdateFillsAllTheTime();
            }
        }

    }


    /// <summary>
    /// Fires the "Bounce" trigger on one top-bar meter by part name, or on all five for "All";
    /// unknown names do nothing.
    /// </summary>
    public void BounceTopBarFills(string id)
    {
        if(id == "All")
        {
            crusherTopBarBounce.SetTrigger("Bounce");
            frameTopBarBounce.SetTrigger("Bounce");
            gearTopBarBounce.SetTrigger("Bounce");
            tableTopBarBounce.SetTrigger("Bounce");
            pumpTopBarBounce.SetTrigger("Bounce");
        }
        else if (id == "Table")
        {
            tableTopBarBounce.SetTrigger("Bounce");
        }

        else if (id == "Frame")
        {
            frameTopBarBounce.SetTrigger("Bounce");
        }

        else if (id == "Gear")
        {
            gearTopBarBounce.SetTrigger("Bounce");
        }

        else if (id == "Pump")
        {
            pumpTopBarBounce.SetTrigger("Bounce");
        }

        else if (id == "Crusher")
        {
            crusherTopBarBounce.SetTrigger("Bounce");
        }
    }

    /// <summary>
    /// Lowers every part's durability after an explosion of the given force; higher part levels
    /// take proportionally less. Force 0 or below does nothing. The values are not floored here:
    /// the top-bar fills are redrawn straight away, and the models wait for the next UpdateVisuals.
    /// </summary>
    public void DamageStuffFromExplosion(int explosionForce)
    {
        if (explosionForce > 0)
        {
            // The base damage is half of maxDurability per point of force, so force 2 gives 100
            // and force 3 gives 150.
            float explosionWeakener = (maxDurability / 2) * explosionForce;

            // Force 1 is special-cased to 20 instead of 50.
            if (explosionForce == 1)
            {
                explosionWeakener = 20;
            }

            // Damage is divided by the level; with force 2, a level 2 table loses 50 and a level 1
            // crusher loses 100.
            tableDurability -= (explosionWeakener / currentTableLevel);
            crusherDurability -= (explosionWeakener / currentCrusherLevel);
            // The gear and frame take half as much, so with force 2 a level 2 gear loses 100 / 2 /
            // 2 = 25.
            gearDurability -= (explosionWeakener / currentGearLevel / 2);
            frameDurability -= (explosionWeakener / currentFrameLevel / 2);
            // The pump takes a third, so force 1 on a level 1 pump takes 20 / 3, about 6.67.
            pumpDurability -= (explosionWeakener / currentPumpLevel / 3);

            // The top bar is redrawn at once; the rest of the damage handling continues in
            // GameManager.DamageItemsRunTime.
            UpdateFillsAllTheTime();
            GameManager.gameInstance.DamageItemsRunTime(false);
        }

    }

    /// <summary>
    /// Starts the money counter. GameManager.money must already hold the new total, because the
    /// display starts at money minus the change and steps towards money. A zero amount does
    /// nothing.
    /// </summary>
    public void AddMoneyVisually(int moneyAmount)
    {
        if (moneyAmount != 0)
        {
            amountToAddMoney = 0;
            amountToAddMoneySecond = 0;
            amountToAddMoney = moneyAmount;
            amountToAddMoneySecond = moneyAmount;

            int startPos = 0;

            // Both branches compute the same start; only the direction flag differs. After paying
            // 300 from 1000, money is 700 and the display starts at 700 - (-300) = 1000.
            if (amountToAddMoney > 0)
            {
                startPos = GameManager.money - amountToAddMoney;
                addingMoney = true;
            }
            else
            {
                startPos = GameManager.money - amountToAddMoney;
                addingMoney = false;
            }
            amountOfMoneyChanging = startPos;

            // If a count is still running, the display jumps to the real total and the old
            // coroutine is stopped by name. That works because MoneyWaitForX is always started by
            // name.
            if (currentlyAddingMoneyVisually == true)
            {
                GameManager.gameInstance.UpdateMoney(GameManager.money, false, false);
                currentlyAddingMoneyVisually = true;
                StopCoroutine("MoneyWaitForX");
            }

            // The first step comes after 0.01 s.
            StartCoroutine("MoneyWaitForX", 0.01f);
            currentlyAddingMoneyVisually = true;
        }

    }

    /// <summary>
    /// One step of the money counter. It moves the displayed value by a step size picked from what
    /// is left, shows a pop-up item, and either schedules the next step or snaps the display to
    /// GameManager.money once the target is reached or passed.
    /// </summary>
    IEnumerator MoneyWaitForX(float xTime)
    {
        currentlyAddingMoneyVisually = true;
        yield return new WaitForSeconds(xTime);

        int midValue = 0;

        // Bigger remainders take bigger steps. A gain of 2500 first moves 555 at a time until at
        // most 1000 is left, then 55 at a time, then 5 at a time from 100 or less, then 1 at a
        // time below 10.
        if (Mathf.Abs(amountToAddMoneySecond) > 100000)
        {
            midValue = 55555;
        }
        else if (Mathf.Abs(amountToAddMoneySecond) > 10000)
        {
            midValue = 5555;
        }
        else if (Mathf.Abs(amountToAddMoneySecond) > 1000)
        {
            midValue = 555;
        }
        else if (Mathf.Abs(amountToAddMoneySecond) > 100)
        {
            midValue = 55;
        }
        else if (Mathf.Abs(amountToAddMoneySecond) >= 10)
        {
            midValue = 5;
        }

        // Below 10 the step is 1, so the last few units count one by one.
        if (Mathf.Abs(amountToAddMoneySecond) < 10)
        {
            midValue = 1;
        }

        // Moving up shrinks the remainder and raises the display; moving down does the reverse.
        if (addingMoney == true)
        {
            amountToAddMoneySecond -= midValue;
            amountOfMoneyChanging += midValue;
        }
        else
        {
            amountToAddMoneySecond += midValue;
            amountOfMoneyChanging -= midValue;
        }


        // Shows one pop-up item per step, chosen from the pool by ActivateMoneyAddItem.
        ActivateMoneyAddItem();
        // Cleared here, before the next step is started; the next step sets it again on entry, so
        // it stays true while a step is waiting.
        currentlyAddingMoneyVisually = false;

        if (addingMoney == true)
        {
            // Stops once the display reaches or passes the real total, so an overshoot from a
            // large step is never shown; the else branch shows the exact total.
            if (amountOfMoneyChanging < GameManager.money)
            {
                GameManager.gameInstance.UpdateMoney(amountOfMoneyChanging, true, false);
                // The wait is 0.5 / total / step: with a total of 5 and a step of 1 that is 0.1 s.
                // For large totals it is far below a frame, so the steps effectively come once per
                // frame.
                float newXTime = Mathf.Abs(0.5f / amountToAddMoney / midValue);
                StartCoroutine("MoneyWaitForX", newXTime);
            }
            else
            {
                // Final step: the display shows the exact real total.
                GameManager.gameInstance.UpdateMoney(GameManager.money, true, false);
            }
        }
        else
        {
            // The decreasing case mirrors the increasing one, stopping once the display is at or
            // below the real total.
            if (amountOfMoneyChanging > GameManager.money)
            {
                GameManager.gameInstance.UpdateMoney(amountOfMoneyChanging, false, true);
                float newXTime = Mathf.Abs(0.5f / amountToAddMoney / midValue);
                StartCoroutine("MoneyWaitForX", newXTime);
            }
            else
            {
                GameManager.gameInstance.UpdateMoney(GameManager.money, false, true);
            }
        }
    }

    /// <summary>
    /// Starts the subscriber counter the same way as AddMoneyVisually; GameManager.subscribers must
    /// already include the change.
    /// </summary>
    public void AddSubsVisually(int amount)
    {
        if (amount != 0)
        {
            amountToAdd = 0;
            amountToAddSecond = 0;
            amountToAdd = amount;
            amountToAddSecond = amount;

            int startPos = 0;

            if (amountToAdd > 0)
            {
                startPos = GameManager.subscribers - amountToAdd;
                addingSubs = true;
            }
            else
            {
                startPos = GameManager.subscribers - amountToAdd;
                addingSubs = false;
            }
            amountOfSubsChanging = startPos;

            if (currentlyAddingSubsVisually == true)
            {
                GameManager.gameInstance.UpdateSubs(GameManager.subscribers, false, false);
                currentlyAddingSubsVisually = true;
                StopCoroutine("SubsWaitForX");
            }

            StartCoroutine("SubsWaitForX", 0.01f);
        }

    }

    /// <summary>
    /// One step of the subscriber counter. It works like MoneyWaitForX, but only remainders under 6
    /// count down one at a time.
    /// </summary>
    IEnumerator SubsWaitForX(float xTime)
    {
        currentlyAddingSubsVisually = true;
        yield return new WaitForSeconds(xTime);

        int midValue = 0;

        if (Mathf.Abs(amountToAddSecond) > 100000)
        {
            midValue = 55555;
        }
        else if (Mathf.Abs(amountToAddSecond) > 10000)
        {
            midValue = 5555;
        }
        else if (Mathf.Abs(amountToAddSecond) > 1000)
        {
            midValue = 555;
        }
        else if (Mathf.Abs(amountToAddSecond) > 100)
        {
            midValue = 55;
        }
        else if (Mathf.Abs(amountToAddSecond) >= 6)
        {
            midValue = 5;
        }

        // With a remainder of 6 to 10 the step is 5, not 1, unlike the money counter.
        if (Mathf.Abs(amountToAddSecond) < 6)
        {
            midValue = 1;
        }

        if (addingSubs == true)
        {
            amountToAddSecond -= midValue;
        }
        else
        {
            amountToAddSecond += midValue;
        }



        if (addingSubs == true)
        {
            amountOfSubsChanging += midValue;
        }
        else
        {
            amountOfSubsChanging -= midValue;
        }

        ActivateSubAddItem();


        if (addingSubs == true)
        {
            if (amountOfSubsChanging < GameManager.subscribers)
            {
                GameManager.gameInstance.UpdateSubs(amountOfSubsChanging, true, false);
                float newXTime = Mathf.Abs(0.5f / amountToAdd / midValue);
                StartCoroutine("SubsWaitForX", newXTime);
            }
            else
            {
                GameManager.gameInstance.UpdateSubs(GameManager.subscribers, true, false);
            }
        }
        else
        {
            if (amountOfSubsChanging > GameManager.subscribers)
            {
                GameManager.gameInstance.UpdateSubs(amountOfSubsChanging, false, true);
                float newXTime = Mathf.Abs(0.5f / amountToAdd / midValue);
                StartCoroutine("SubsWaitForX", newXTime);
            }
            else
            {
                GameManager.gameInstance.UpdateSubs(GameManager.subscribers, false, true);
            }
        }
        // This flag is cleared after the next step has been started rather than before it.
        currentlyAddingSubsVisually = false;
    }



    /// <summary>
    /// Shows one pop-up for a subscriber step. It takes the first inactive item in addSubItems,
    /// schedules it to turn off after 0.5 s and plays a random add or lose animation. If every item
    /// is active, nothing is shown.
    /// </summary>
    public void ActivateSubAddItem()
    {
        // item mostly a set of +1, and so froth particle effects, to be shown above MONEY, and in black market where subs are displayed
        foreach (GameObject g in addSubItems)
        {
            // activeInHierarchy false marks a free item; the break further down makes sure only
            // one item is used per call.
            if (g.activeInHierarchy == false)
            {
                g.SetActive(true);
                StartCoroutine(DeActivateObjectWithDelay(g));
                if (addingSubs == true)
                {
                    // Random.Range with ints excludes the upper bound, so this picks 1 to 4 and
                    // each add animation can play.
                    int randomInt2 = Random.Range(1, 5);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Add1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Add2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Add3sub");
                    }
                    if (randomInt2 == 4)
                    {
                        g.GetComponent<Animation>().Play("Add4sub");
                    }
                }
                else
                {

                    // Only losing subscribers plays a sound here; gains are silent in this method.
                    SoundManager.soundInstance.AddSubsFunction();

                    int randomInt2 = Random.Range(1, 4);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Lose1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Lose2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Lose3sub");
                    }
                }
                // Stops after the first free item.
                break;
            }
        }
    }

    /// <summary>
    /// Same pooling and animation choice as ActivateSubAddItem, using addMoneyItems and the money
    /// direction, with no sound.
    /// </summary>
    public void ActivateMoneyAddItem()
    {
        // item mostly a set of +1, and so froth particle effects, to be shown above MONEY, and in black market where subs are displayed
        foreach (GameObject g in addMoneyItems)
        {
            if (g.activeInHierarchy == false)
            {
                g.SetActive(true);
                StartCoroutine(DeActivateObjectWithDelay(g));
                if (addingMoney == true)
                {
                    int randomInt2 = Random.Range(1, 5);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Add1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Add2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Add3sub");
                    }
                    if (randomInt2 == 4)
                    {
                        g.GetComponent<Animation>().Play("Add4sub");
                    }
                }
                else
                {
                    
                    int randomInt2 = Random.Range(1, 4);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Lose1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Lose2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Lose3sub");
                    }
                }
                break;
            }
        }
    }


    /// <summary>
    /// Starts the diamond counter the same way as AddMoneyVisually; GameManager.diamonds must
    /// already include the change.
    /// </summary>
    public void AddDiamondsVisually(int amount)
    {
        if (amount != 0)
        {
            amountToAddDiamond = 0;
            amountToAddDiamondSecond = 0;
            amountToAddDiamond = amount;
            amountToAddDiamondSecond = amount;


            int startPos = 0;

            if (amountToAddDiamond > 0)
            {
                startPos = GameManager.diamonds - amountToAddDiamond;
                addingDiamonds = true;
            }
            else
            {
                startPos = GameManager.diamonds - amountToAddDiamond;
                addingDiamonds = false;
            }
            amountOfDiamondsChanging = startPos;

            if (currentlyAddingDiamondsVisually == true)
            {
                GameManager.gameInstance.UpdateDiamonds(GameManager.diamonds, false, false);
                currentlyAddingDiamondsVisually = true;
                StopCoroutine("DiamondsWaitForX");
            }

            StartCoroutine("DiamondsWaitForX", 0.01f);

        }
    }

    /// <summary>
    /// One step of the diamond counter. It uses its own step sizes, and the one-by-one count starts
    /// below 20.
    /// </summary>
    IEnumerator DiamondsWaitForX(float xTime)
    {
        currentlyAddingDiamondsVisually = true;
        yield return new WaitForSeconds(xTime);

        int midValue = 0;

        if (Mathf.Abs(amountToAddDiamondSecond) > 100000)
        {
            midValue = 55555;
        }
        else if (Mathf.Abs(amountToAddDiamondSecond) > 10000)
        {
            midValue = 5555;
        }
        else if (Mathf.Abs(amountToAddDiamondSecond) > 1000)
        {
            // Between 1001 and 10000 the step is 111, and from 20 to 1000 it is 11; a change of
            // 150 moves 11 at a time and then one at a time below 20.
            midValue = 111;
        }
        else if (Mathf.Abs(amountToAddDiamondSecond) >= 20)
        {
            midValue = 11;
        }

        // Remainders under 20 count one by one.
        if (Mathf.Abs(amountToAddDiamondSecond) < 20)
        {
            midValue = 1;
        }

        if (addingDiamonds == true)
        {
            amountToAddDiamondSecond -= midValue;
        }
        else
        {
            amountToAddDiamondSecond += midValue;
        }

        if (addingDiamonds == true)
        {
            amountOfDiamondsChanging += midValue;
        }
        else
        {
            amountOfDiamondsChanging -= midValue;
        }

        ActivateDiamondAddItem();

        if (addingDiamonds == true)
        {
            if (amountOfDiamondsChanging < GameManager.diamonds)
            {
                GameManager.gameInstance.UpdateDiamonds(amountOfDiamondsChanging, true, false);
                float newXTime = Mathf.Abs(0.5f / amountToAddDiamond / midValue);
                StartCoroutine("DiamondsWaitForX", newXTime);
            }
            else
            {
                GameManager.gameInstance.UpdateDiamonds(GameManager.diamonds, true, false);
            }
        }
        else
        {
            if (amountOfDiamondsChanging > GameManager.diamonds)
            {
                GameManager.gameInstance.UpdateDiamonds(amountOfDiamondsChanging, false, true);
                float newXTime = Mathf.Abs(0.5f / amountToAddDiamond / midValue);
                StartCoroutine("DiamondsWaitForX", newXTime);
            }
            else
            {
                GameManager.gameInstance.UpdateDiamonds(GameManager.diamonds, false, true);
            }
        }

        currentlyAddingDiamondsVisually = false;

    }

    /// <summary>
    /// Same pooling and animation choice as ActivateMoneyAddItem, using addDiamondItems and the
    /// diamond direction.
    /// </summary>
    public void ActivateDiamondAddItem()
    {
        // item mostly a set of +1, and so froth particle effects, to be shown above MONEY, and in black market where subs are displayed
        foreach (GameObject g in addDiamondItems)
        {
            if (g.activeInHierarchy == false)
            {
                g.SetActive(true);
                StartCoroutine(DeActivateObjectWithDelay(g));
                if (addingDiamonds == true)
                {
                    int randomInt2 = Random.Range(1, 5);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Add1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Add2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Add3sub");
                    }
                    if (randomInt2 == 4)
                    {
                        g.GetComponent<Animation>().Play("Add4sub");
                    }
                }
                else
                {
                    
                    int randomInt2 = Random.Range(1, 4);
                    if (randomInt2 == 1)
                    {
                        g.GetComponent<Animation>().Play("Lose1sub");
                    }
                    if (randomInt2 == 2)
                    {
                        g.GetComponent<Animation>().Play("Lose2sub");
                    }
                    if (randomInt2 == 3)
                    {
                        g.GetComponent<Animation>().Play("Lose3sub");
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Returns a pop-up item to the pool after 0.5 s by deactivating it.
    /// </summary>
    IEnumerator DeActivateObjectWithDelay(GameObject g)
    {
        yield return new WaitForSeconds(0.5f);
        g.SetActive(false);
    }


    /// <summary>
    /// Adds the same boost to all five durabilities, clamps them to 100, recomputes the optimizers
    /// and saves. It then starts the timed BrirarioStuff sequence, which redraws the fills and
    /// models.
    /// </summary>
    public void RepairWithBrirarioBoost()
    {
        // The base boost is 25; each purchased tier overrides the previous check.
        int brirarioBoost = 25;

        if (GameManager.hasPurchasedBrirario2 == true)
        {
            brirarioBoost = 35;
        }
        if (GameManager.hasPurchasedBrirario3 == true)
        {
            brirarioBoost = 45;
        }
        if (GameManager.hasPurchasedBrirario4 == true)
        {
            brirarioBoost = 55;
        }
        if (GameManager.hasPurchasedBrirario5 == true)
        {
            brirarioBoost = 65;
        }
        // The checks run in rising order, so the highest purchased tier wins: tiers 2 and 4 owned
        // gives 55, and tier 6 gives 75.
        if (GameManager.hasPurchasedBrirario6 == true)
        {
            brirarioBoost = 75;
        }

        // Part at 80 plus a boost of 35 reaches 115 before the clamp below brings it back to 100.
        gearDurability += brirarioBoost;
        tableDurability += brirarioBoost;
        pumpDurability += brirarioBoost;
        frameDurability += brirarioBoost;
        crusherDurability += brirarioBoost;

        // The clamp uses the literal 100, the same value as maxDurability.
        if (gearDurability > 100)
        {
            gearDurability = 100;
        }
        if (tableDurability > 100)
        {
            tableDurability = 100;
        }
        if (pumpDurability > 100)
        {
            pumpDurability = 100;
        }
        if (frameDurability > 100)
        {
            frameDurability = 100;
        }
        if (crusherDurability > 100)
        {
            crusherDurability = 100;
        }

        // The optimizers use the same rising staircase as tap-to-repair: the last threshold
        // reached wins, and a part still below 25 keeps its old optimizer.
        if (gearDurability >= 25)
        {
            gearOptimizer = 25;
        }
        if (gearDurability >= 50)
        {
            gearOptimizer = 50;
        }
        if (gearDurability >= 75)
        {
            gearOptimizer = 75;
        }
        if (gearDurability >= 100)
        {
            gearOptimizer = 100;
        }

        if (tableDurability >= 25)
        {
            tableOptimizer = 25;
        }
        if (tableDurability >= 50)
        {
            tableOptimizer = 50;
        }
        if (tableDurability >= 75)
        {
            tableOptimizer = 75;
        }
        if (tableDurability >= 100)
        {
            tableOptimizer = 100;
        }

        if (pumpDurability >= 25)
        {
            pumpOptimizer = 25;
        }
        if (pumpDurability >= 50)
        {
            pumpOptimizer = 50;
        }
        if (pumpDurability >= 75)
        {
            pumpOptimizer = 75;
        }
        if (pumpDurability >= 100)
        {
            pumpOptimizer = 100;
        }

        if (crusherDurability >= 25)
        {
            crusherOptimizer = 25;
        }
        if (crusherDurability >= 50)
        {
            crusherOptimizer = 50;
        }
        if (crusherDurability >= 75)
        {
            crusherOptimizer = 75;
        }
        if (crusherDurability >= 100)
        {
            crusherOptimizer = 100;
        }

        if (frameDurability >= 25)
        {
            frameOptimizer = 25;
        }
        if (frameDurability >= 50)
        {
            frameOptimizer = 50;
        }
        if (frameDurability >= 75)
        {
            frameOptimizer = 75;
        }
        if (frameDurability >= 100)
        {
            frameOptimizer = 100;
        }

        // SaveOptimizers also writes the durabilities, so this one call persists the whole boost.
        SaveOptimizers();
        // The repairer object stays visible until the end of BrirarioStuff, about 3.15 s later.
        brirarioRepairerObjec.SetActive(true);
        StartCoroutine(BrirarioStuff());

    }

    /// <summary>
    /// Timed sequence for the boost repair: a swoosh after 1 s and a clonk 0.15 s later. At the
    /// clonk the fills, models, meter bounces and particles all update, and the repairer object is
    /// hidden after 2 s more.
    /// </summary>
    IEnumerator BrirarioStuff()
    {
        yield return new WaitForSeconds(1f);
        SoundManager.soundInstance.BrirarioRepairSwoosh();
        yield return new WaitForSeconds(0.15f);
        SoundManager.soundInstance.BrirarioRepairClonk();
        // The durabilities were already raised by RepairWithBrirarioBoost; this is when the new
        // values first appear on the meters and models.
        UpdateFillsAllTheTime();
        UpdateVisuals(false, false, "empty", false, false);
        BounceTopBarFills("All");
        UpgradeParticles("All");
        // Waits for the effects to play before hiding the repairer object.
        yield return new WaitForSeconds(2f);
        brirarioRepairerObjec.SetActive(false);
    }

    /// <summary>
    /// Sets every durability and optimizer to full and saves, with no cost or checks. The per-frame
    /// fill refresh is paused until ChangeBackToFillsAfterDelay shows the result, with or without
    /// its extra 0.7 s pauses.
    /// </summary>
    public void RepairAllToFull(bool delay)
    {
        // Paused so Update does not show the new full values on the top bar before the coroutine's
        // sound and effects.
        constantFillUpdateOn = false;

        gearDurability = maxDurability;
        tableDurability = maxDurability;
        pumpDurability = maxDurability;
        frameDurability = maxDurability;
        crusherDurability = maxDurability;


        gearOptimizer = 100;
        tableOptimizer = 100;
        crusherOptimizer = 100;
        pumpOptimizer = 100;
        frameOptimizer = 100;
        SaveOptimizers();

        // With delay true the result appears about 1.41 s later, otherwise after about 0.01 s.
        StartCoroutine(ChangeBackToFillsAfterDelay(delay));
    }
    


    /// <summary>
    /// The player-facing repair-all button. It only works after the tutorial and while the game is
    /// not paused. It spends one repair to fill every part if something is damaged, and opens the
    /// store's third tab when no repair is left.
    /// </summary>
    public void RepairAllToFullWithRepairs()
    {

        SoundManager.soundInstance.ClickSoundFunction();

        // Before the tutorial is completed the button only shows "NOT YET AVAILABLE".
        if (GameManager.completedTutorial == true)
        {
            // Both pause flags must be clear; while paused the click sound plays and nothing else
            // happens.
            if (GameManager.gamePaused == false && GameManager.gamePausedAlternative == false)
            {
                // A repair is only spent when at least one part is below exactly 100.
                if (CheckIfEverythingIsFixed() == false)
                {
                    int repairsToUse = 1;

                    // One repair per use; with 0 left the store opens instead.
                    if (GameManager.repairs >= repairsToUse)
                    {
                        // The same fill-and-save steps as RepairAllToFull, with the repair counter
                        // lowered and counted in the statistics first.
                        constantFillUpdateOn = false;
                        GameManager.repairs -= repairsToUse;

                        DataCollection.dataInstance.AddData(DataCollection.extrasRepairsUsed, 1, 0);


                        GameManager.gameInstance.SaveMoney();
                        GameManager.gameInstance.UpdateRepairsText();

                        gearDurability = maxDurability;
                        tableDurability = maxDurability;
                        pumpDurability = maxDurability;
                        frameDurability = maxDurability;
                        crusherDurability = maxDurability;


                        gearOptimizer = 100;
                        tableOptimizer = 100;
                        crusherOptimizer = 100;
                        pumpOptimizer = 100;
                        frameOptimizer = 100;
                        SaveOptimizers();

                        StartCoroutine(ChangeBackToFillsAfterDelay(false));
                    }
                    else
                    {
                        // The store is only opened if it is not already showing.
                        if (store.activeInHierarchy == false)
                        {
                            GameManager.gameInstance.StoreOnOff(false);
                            GameManager.gameInstance.StoreTab3(false);
                        }

                    }

                }
                else
                {
                    // Even with everything fixed, pressing the button with no repairs left opens
                    // the store.
                    if(GameManager.repairs == 0)
                    {
                        if (store.activeInHierarchy == false)
                        {
                            GameManager.gameInstance.StoreOnOff(false);
                            GameManager.gameInstance.StoreTab3(false);
                        }
                    }
                }
            }
        }
        else
        {
            // Shown for any press before the tutorial is completed, whatever the durabilities.
            GameManager.gameInstance.ShowPopUpMessage("NOT YET AVAILABLE");
        }
    }

    /// <summary>
    /// Plays the visible half of a repair-all: it switches the top-bar items, plays the repair
    /// sound and particles, turns the per-frame fill refresh back on and redraws. With delay true,
    /// 0.7 s pauses come before and after the top-bar switch.
    /// </summary>
    IEnumerator ChangeBackToFillsAfterDelay(bool delay)
    {
        // The first wait of 0.01 s always happens, so the effects never run within the same frame
        // as the repair.
        yield return new WaitForSeconds(0.01f);

        if (delay == true)
        {
            yield return new WaitForSeconds(0.7f);

        }

        // Passes state 1 to GameManager's top-bar switch between the two optional pauses.
        GameManager.gameInstance.ChangeTopBarItemsToSelectedState(1);

        if (delay == true)
        {
            yield return new WaitForSeconds(0.7f);

        }

        SoundManager.soundInstance.RepairAllToFullSound();

        // Turned back on here, just before the redraw that shows the full values.
        constantFillUpdateOn = true;
        UpgradeParticles("All");
        GameManager.gameInstance.ShakeCamera(-1, false);

        UpdateFillsAllTheTime();
        UpdateVisuals(false, false,  "empty", false, false);

        BounceTopBarFills("All");
        GameManager.gameInstance.PlayButtonColors();
    }

    /// <summary>
    /// True when at least one part is at exactly 0, the value the floors leave for a broken part.
    /// </summary>
    public static bool AnyPartIsBroken()
    {
        bool statement = false;

        if (crusherDurability == 0 || frameDurability == 0 || gearDurability == 0 || pumpDurability == 0 || tableDurability == 0)
        {
            statement = true;
        }

        return statement;

    }

    /// <summary>
    /// Returns the display name of a broken part, or an empty string when none is at 0.
    /// </summary>
    public static string BrokenPart()
    {
        string statement = "";

        // Later checks overwrite earlier ones, so when several parts are broken the result is the
        // last match in this order. TABLE beats PUMP, PUMP beats CYLINDER, and so on.
        if (crusherDurability == 0)
        {
            statement = "PISTON";
        }
        if (frameDurability == 0)
        {
            statement = "FRAME";
        }
        if (gearDurability == 0)
        {
            statement = "CYLINDER";
        }
        if (pumpDurability == 0)
        {
            statement = "PUMP";
        }
        if (tableDurability == 0)
        {
            statement = "TABLE";
        }

        return statement;

    }


    /// <summary>
    /// Shortens a whole number for display: below 100000 it is shown as is, below 10000000 as
    /// thousands with "K", and above that as millions with one decimal and "M".
    /// </summary>
    public static string grandsAndMillions(int entryInteger)
    {
        int money = entryInteger;
        string mon;
        // Negative values also fall into this branch and print in full, such as "-500".
        if (money < 100000)
        {
            mon = money.ToString();
        }
        else if (money < 10000000)
        {
            // money / 1000 is integer division, so the thousands are truncated before Mathf.Round
            // sees them: 123999 gives "123K".
            mon = Mathf.Round(money / 1000).ToString() + "K";
            // Exactly one million would read "1000K", so it is replaced by "1M"; 1500000 still
            // reads "1500K".
            if (money == 1000000)
            {
                mon = "1M";
            }
        }
        else
        {
            // F1 keeps one decimal and follows the current culture's decimal separator, so
            // 12345678 gives "12.3M" in a culture that uses a point.
            mon = (money / 1000000f).ToString("F1") + "M";

            // Exactly ten million would read "10.0M", so it is shortened to "10M".
            if (money == 10000000)
            {
                mon = "10M";
            }
        }
        return mon;
    }

    /// <summary>
    /// Limits the machine by frame level: the sum of all five levels must stay below five times the
    /// frame level plus one. OpenUpgradeConfirmation blocks non-frame upgrades when this is false.
    /// </summary>
    public bool CheckIfTheFrameCanHold()
    {
        bool charge = false;

        // Levels are summed as a float; with every part at level 1 the total is 5.
        float totalUpgradesMade = currentGearLevel + currentTableLevel + currentPumpLevel + 
            currentCrusherLevel + currentFrameLevel;

        // With the frame at level 1 the limit is 10. Levels of 3, 3, 2, 1 and 1 sum to 10, which
        // is not below 10, so only a frame upgrade is allowed until the frame reaches level 2 and
        // the limit becomes 15.
        if (totalUpgradesMade < ((currentFrameLevel + 1) * 5))
        {
            charge = true;
        }

        return charge;
    }


}
