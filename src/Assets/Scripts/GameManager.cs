using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;                   //Need this if we want to use tolist() for (shuffle) copying a (sorted) list
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using System;
using System.Security.Cryptography;

public partial class GameManager : MonoBehaviour
{


    // Much like universal "GM for all objects, I created a static instance of the GameManager so when things get destroyed we don't lose the effect but keep what we have already done
    public static GameManager gameInstance; //(has to be static public so it can be accessed from another scripts)
    /// <summary>
    /// Public static fields are never shown or saved by the Inspector. This flag is one value for
    /// the whole app, false until code assigns it, and a scene reload does not reset it.
    /// </summary>
    public static bool thisIsCheatBuild;

    //For the iap prices
    public static float collection2inAppPurchasePrice;
    /// <summary>
    /// The price floats are static, so they outlive this component and a scene reload, and they
    /// read 0 until something stores a price. A float holds a price such as 4.99 as about
    /// 4.9899998, so it needs rounding before it is shown as text.
    /// </summary>
    public static float collection3inAppPurchasePrice;
    public static float collection4inAppPurchasePrice;
    public static float collection5inAppPurchasePrice;
    public static float collection6inAppPurchasePrice;
    public static float itemSlot4inAppPurchasePrice;
    public static float itemSlot5inAppPurchasePrice;
    /// <summary>
    /// Public fields like these texts are filled in the Inspector. One left empty is null at
    /// runtime, and using it throws.
    /// </summary>
    public Text collection2iapPriceText; //text that shows the iap price
    public Text collection3iapPriceText;
    public Text collection4iapPriceText;
    public Text collection5iapPriceText;
    public Text collection6iapPriceText;
    public GameObject storeDiamondPurchaseHolder1; //the store holder holding the bottom diamond
    public GameObject storeDiamondPurchaseHolder2;
    public GameObject storeDiamondPurchaseHolder3;
    public Text itemslotIapPriceText;




    // Bools about if the player has bought an iap




    public static bool ingameStoreIsOpen; //if it's open, it deliberately alters the behavior of certain things when clicking relevant objects (like the sponsor page character)





    //SPONSOR PAGE
    public ParticleSystem startParticles; //so we can tweak the particles of the game (for example if the player is sliding really fast, we can enhance the ondetsruction particle effect to simulate power)
    /// <summary>
    /// A serialized list holds whatever the Inspector gives it, possibly nothing. A loop over an
    /// empty list simply does no work.
    /// </summary>
    public List<ParticleSystem> confettiParticles; //so we can tweak the particles of the game (for example if the player is sliding really fast, we can enhance the ondetsruction particle effect to simulate power)
    public GameObject sponsorPageCheckmark; //when the reward collected, check appears showing that it's been claimed
    public GameObject sponsorPageItem1; //the checkmark object on the sponsor page (in dailyreportpage4)
    public GameObject sponsorPageItem2;
    public GameObject sponsorPageItem3;
    public GameObject sponsorPageItem4;   //the checkmark object on the first item (coming from the bottom) (in dailyreportpage4)
    public Animator sponsorPageAnimator;
    public Canvas mainCanvas;



    //REACTIONS IN POWERSECTION
    //THESE ARE THE REACT OBJECTS IN THE LITTLE SLOWMOTIONMENTER OBJECT THAT "HINTS" THEM
    public GameObject reactHolderRight; //for the reaction symbol on the right this is the "holder" object of that symbol, on the reactholder goes the animation, one level below isn't animated so when animator switches back to default state, it'll be exactly where it started
    /// <summary>
    /// This uses the same split as the right holder. The animator sits on this holder, so the child
    /// under it goes back to its start pose when the animator returns to its default state.
    /// </summary>
    public GameObject reactHolderLeft; //for the reaction symbol on the left
    public Animator reactRightAnimator; //anim for the right react symbol
    public Animator reactLeftAnimator; //animator for the left react symbol
    public Image reactImageRight;      //right symbol's image
    public Image reactImageLeft;
    /// <summary>
    /// These random ints are private and not serialized, so they start at 0 on every new
    /// GameManager and cannot be set from the Inspector. A 0 here does not tell "not rolled yet"
    /// apart from a roll of 0.
    /// </summary>
    int randomReaction; // a random int for the react symbols, we can choose whether to use it or not 
    int randomMidgameBonus; //a midgame bonus splits in 3 different categoriesmoney, diamonds or repairs, so this random int is used when random bonus needed
    int randomStartBonus; //start bonus can be freeze or repair, this is the random int
    //we need images for different type of reactions and bonus categories, these sprite variables are for that
    public Sprite shoutReactionSprite;
    public Sprite startReactionSprite;
    public Sprite laughReactionSprite;
    public Sprite bombReactionSprite;
    private int clickedReactInteger; //when we click react symbol, this int checks which reaction was clicked, this int  is used to play the right animation
    //POPUP SECTION
    public GameObject popUpHolder;
    public Animator popUpAnimator;
    public Text popUpMessageText;




    //ADS, MORE IAPS AND MIDGAME BONUS
    public Animator lampShakeAnimator;
    public GameObject spot4reroll;
    public GameObject spot5reroll;
    public GameObject rerollButton;
    public GameObject topBarCurrencySubsDay;
    public GameObject topBarFills;
    public Animator topBarAnimator;
    public Animator wallDarkener;
    public Animator wallDarkenerSpotlight;
    public GameObject cameraHolder;
    public Animator cameraHolderAnim;
    public Animator storeAnim;




    /////////////:
    /// GAME STUFF ///////
    /////////////
     //Bools to check for the game phases
    public static bool hasGoneUp; //has the item gone up during the crush
    /// <summary>
    /// The crush phase flags are static, so they keep their last values through a scene reload or a
    /// destroyed GameManager. A new crush sees the old values unless code clears them first.
    /// </summary>
    public static bool down; //is the item going down
    /// <summary>
    /// down and up are separate bools, so nothing here stops both being true, or both false. The
    /// code that reads them decides which one wins.
    /// </summary>
    public static bool up; //is the item going up (recovering from the crush)
    public static bool touchingTable; //is the hand (or the name could easily be hand)  touching the table
                                     //This bool is to check whether the player has touched top (meter)
    public static bool touchingTop;  //is the hand touching the top of the "meter" (ie. is the item being crushed down maximum), changes the flow of the crush from downgoing to upgoing
    public static bool crushing; //this is the one that decides if the logic in Fixedupdate to be run or not

    /// <summary>
    /// These are private and unserialized, so they start at false or 0 only when a new instance is
    /// made. Between crushes, only code resets them.
    /// </summary>
    bool slowMotion; //when the player applies power (faster sliding)
    bool slowMotionInProgress; //true while the slomo is on, turns to false, when the player has to start applying pressure from the beginning
    float slowMoTime; //used for lerping the slowmotion effect in and out evenly (as opposed to snapping in) 


    public GameObject pressObject;
    public static float pressingSpeedNew;
    public Animator cameraAnim;
    public Animator pressAnim;
    public Animator chooseItemsUIcurtainAnim;

    //Crush variables and points
    public static float crushSpeedY; //speed at which the object is going down //[Header("Click and hold to crush the object")]
    public static float crushSpeedX;
    public static float crushRecoveryDivider;
    public static float recoverySpeedY; //speed at which item is recovered after the crush
    public static float recoverySpeedX; //speed at which item is recovered after the crush
    public float percentageOfItemCrushed; //used to check if the player has lost if the Y level stays between two values for a too long period of time
    //money = budjetti, diamonds = kvaliteetti, happiness = kuoret, repairs = rauta, freezeears = "korvat", packages = "tarrat"
    public static int money;
    public Text moneyText; //so i can change the text and reference it using the script
    public Animation moneyTextAnimation;
    /// <summary>
    /// This has the same int range as money. newDiamonds below is a per-instance temp and, unlike
    /// this total, starts at 0 on each new GameManager.
    /// </summary>
    public static int diamonds;
    public Text diamondsText;
    public Animation diamondTextAnimation;
    int newDiamonds;
    /// <summary>
    /// This is a float, not an int, so fractional values are kept. Like the other statics, it
    /// starts at 0.
    /// </summary>
    public static float happiness;  //If we wish to make "happiness" matter, let's make it a float and use fun percentages as numbers, we could possibly trickle effects from other numbers totally (unknown currently)

    //REPAIRS
    public static int repairs;
    public Text repairsText; //Text object that is set to display the amount of repairs
    public Text repairsInStoreText; //Text on the store object "Amount of repairs you have, 3 >"
    //FREEZES (nowcalled freezears)
    public static int freezes;
    public Text freezesText;  //Text that is set to display the amount of freezes
    public Text freezesInStoreText; //Text on the store object "Amount of freezes you have, 3 >"

    //treasure chest
    public static int treasureChests;
    public Text treasureChestsText;
    public GameObject treasureChestItemObject; //object which is visible whenever the player has at least one chest (so we can start the animation of it, and chekc from object what the chest type is)
    public Animator treasureChestAmountHolderAnimator; //to play the idle animation (there will always be new item offered)
    public Sprite treasureChestSideBonusSprite; //need this because we need different sprite in the chest item than in the actual treasure chest
    /// <summary>
    /// This is private, so unlike the static counters it returns to false only when a new
    /// GameManager is created or code clears it.
    /// </summary>
    bool usedTreasureChestThisGame;


    //Diamond window and cant get ad objects
    public GameObject diamondWindow; //diamond window object that is the medal one opening when player clicks a diamond
    public Animator diamondWindowAnim; //animator so we can close it if the game starts, during the game the player shouldnt be able to get the 50 bonus money if he has extra double time, it only states it here, not claiming it.
    public GameObject cantGetAdsWindow; //The window that is shown when the player has no ad going
    public GameObject cantGetAdsButton; //diamond top bar icon with red symbol, clicking it shows this window
    /// <summary>
    /// This is private, so its value carries over from one calculation to the next unless it is
    /// overwritten first.
    /// </summary>
    int newMoney; //a temp value for the later calculations

    //SUBS
    public static int subscribers;
    public Text subscribersText;
    public Animation subTextAnimation;

    //DAY
    public static int day;
    public Text dayText;

    //LENNY
    public GameObject lenny; //the character that appears in the endofday window (to show aha moment of item slots, allowing with no timer, all but unlimited monetization loop)
    /// <summary>
    /// A static lives only as long as the app process. A lifetime total comes back after a restart
    /// only if other code stores and reloads it.
    /// </summary>
    public static int totalCrushes; //how many crushes the player has done across the lifetime of the player




    //LOGIC BEHIND SHOW THE WHOLE LIST OF OBJECTS BASED ON SOME RANDOM CRITERIA
    [Header("ALL ITEMS LIST")]
    public List<GameObject> allObjects; //an object with a list component (in the GM here), in the gm in the editor, we have a list of objects (having the objects in it)
    /// <summary>
    /// This list is public and serialized, so any entries set in the Inspector are already there
    /// before code adds to it.
    /// </summary>
    public List<GameObject> eligibleObjects;//we take this temp list, shows all the eligible objects
    /// <summary>
    /// Gathering removals here avoids changing eligibleObjects inside a foreach over it. Changing a
    /// List while a foreach walks it throws InvalidOperationException.
    /// </summary>
    public List<GameObject> itemsToBeRemovedFromEligible; //we add the new leveled items in this for removing at once
    public List<GameObject> col1objects;
    public List<GameObject> col2objects;
    public List<GameObject> col3objects;
    public List<GameObject> col4objects;
    public List<GameObject> col5objects;
    public List<GameObject> col6objects;
    public List<GameObject> colXobjects;
    public List<GameObject> visualOnlyObjects; //These objects do not count to the statistics 1082 = 1073+5objects+4guilty pleasures = 1082





    //WORKSHOP STUFF
    [Header("-----")]
    public GameObject allButtons; //Parent object for the buttons on the bottomright settings button
    public Animator workshopButtonAnimator;
    public GameObject statisticsExtraButtons; //Extra buttons on the statistics page, previous statistics (others have leaderboards and this one "workshop stats")
    //Statistics page (intelligence button) tab index's for assigning objects and stuff
    public GameObject statistics;
    public GameObject statisticsTab1;
    public GameObject statisticsTab2;
    public GameObject statisticsTab3;
    public GameObject statisticsTab4;
    public GameObject statisticsTab5; //These are the actual objects with their own tabs with buttons
    public Image statisticsTab1buttonImage;
    public Image statisticsTab2buttonImage;
    public Image statisticsTab3buttonImage;
    public Image statisticsTab4buttonImage;
    public Image statisticsTab5buttonImage;
    public Text storeTitleText; //Top bar text that shows on store object so we can adjust the tab title as we wish
    public Text statisticsTitleText; //Workshop statistics tabs titles, in the editor we can create title names under statistics object 
    public Text collectionTitleText;
    public Text dailyReportTitleText;
    public Animator storeSidePipe; //Animators of the side arrows on moving the tabs
    public Animator collectionSidePipe;
    public Animator dailyReportSidePipe;
    public Animator statisticsSidePipe;

    //STORE STUFF

    //Animations and objects in the store button
    public GameObject store;
    public GameObject storeNewObject; //also shop's new badge
    public GameObject storeNewCamera;
    public GameObject storeNewRepairs;
    public GameObject storeNewFreezes;
    public GameObject storeNewIaps; //3 new items on iap page
    public GameObject brirarioNewObject; //lower diamond purchase section in the store
    public GameObject storeDeactivateOverlay; //disables the store buttons (setting them without interaction) when in economy mode
    //store tabs (tab for tabs system, using indexes (pages))
    public GameObject storeTab1sliderHolder; //Holder for store cameras nav scrollbar
    public GameObject storeTab1;
    public GameObject storeTab2;
    public GameObject storeTab3;
    public GameObject storeTab4;
    public GameObject storeTab5; //"page" objects/indexes
    //Buttons on the pages (navigation buttons from top)
    public Image storeTab1image;
    public Image storeTab2image;
    public Image storeTab3image;
    public Image storeTab4image;
    public Image storeTab5image;
    //Report Tab1 Tabs/buttons
    public Image reportTab1image;
    public Image reportTab2image;
    public Image reportTab3image;
    public Image reportTab4image;
    public Image reportTab5image;
    public Image reportItemTabItemImage; //This is in the item tab (dailyreportpage5) that uses its own system to show up statistics of the current item on succesful crushes, the item 1 button in the tabs of ReportTab1 changes the GM value to show appropriate 5pages
    public Sprite selectedTab;
    public Sprite unSelectedTab;
    //CLOSE DAILY REPORT PAGE X BUTTON
    public GameObject closeDailyReport; //so we can facilitate a "new day song" always when closing (and delay it with close ad)
    public GameObject playButton; //so we can disable/enable it on the store and unlockedscreen change
    /// <summary>
    /// A Color not set in the Inspector is (0,0,0,0), which is fully transparent. A button tinted
    /// with it vanishes rather than greying out.
    /// </summary>
    public Color enabledButtonColor;
    public Color disabledButtonColor;
    public Image playButtonImage;
    public Image sponsoredPlayButtonImage;
    public Animator storeButtonAnimator;
    public Animator collectionButtonAnimator;
    //PLAY/MENU BUTTONS , they are in the GM because we need to reference them for the bool
    public GameObject statisticsButton;
    public GameObject storeButton;
    public GameObject collectionButton;
    public GameObject workshopButton;
    public GameObject collectionView; //The item collection transform, we need to reposition it when changing collection views


    //COLLECTION GM TIDY THIS LATER (UP TOP THE GM)
    public static int amountOfCrushedItemsTotalIndependent; //VARIABLES THAT GET VALUES ON INITIALIZING IN UPDATE
    public static int amountOfCrushedItemsCollection1independent;
    public static int amountOfCrushedItemsCollection2independent;
    public static int amountOfCrushedItemsCollection3independent;
    public static int amountOfCrushedItemsCollection4independent;
    public static int amountOfCrushedItemsCollection5independent;
    public static int amountOfCrushedItemsCollection6independent;
    public static int amountOfCrushedItemsCollectionXindependent;
    /// <summary>
    /// These are private twins of the static counters above. They are not serialized, so they are 0
    /// on every new GameManager, while the statics keep their values across a reload.
    /// </summary>
    int amountOfCrushedItemsTotal;
    int amountOfItemsCollection1;
    int amountOfItemsCollection2;
    int amountOfItemsCollection3;
    int amountOfItemsCollection4;
    int amountOfItemsCollection5;
    int amountOfItemsCollection6;
    int amountOfItemsCollectionX;
    int amountOfCrushedItemsCollection1;
    int amountOfCrushedItemsCollection2;
    int amountOfCrushedItemsCollection3;
    int amountOfCrushedItemsCollection4;
    int amountOfCrushedItemsCollection5;
    int amountOfCrushedItemsCollection6;
    int amountOfCrushedItemsCollectionX;
    //stats tab buttons
    public Image collectionTab1buttonImage;
    public Image collectionTab2buttonImage;
    public Image collectionTab3buttonImage;
    public Image collectionTab4buttonImage;
    public Image collectionTabXbuttonImage;
    //grid button
    public GameObject allCollections;
    public Image allCollectionsGridButtonImage;
    public GameObject collection1buttonHolder;
    public GameObject collection2buttonHolder;
    public GameObject collection3buttonHolder;
    public GameObject collection4buttonHolder;
    public GameObject collection5buttonHolder;
    public GameObject collection6buttonHolder;
    public GameObject collectionXbuttonHolder;
    public Image collection1buttonImage;
    public Image collection2buttonImage;
    public Image collection3buttonImage;
    public Image collection4buttonImage;
    public Image collection5buttonImage;
    public Image collection6buttonImage;
    public Image collectionXbuttonImage;
    public Text allCollectionsViewTotalUniqueItemsAmountText;
    public Text allCollectionsViewNextUnlockAmountText;
    public Image collection1progressCornerImage;
    public Image collection2progressCornerImage;
    public Image collection3progressCornerImage;
    public Image collection4progressCornerImage;
    public Image collection5progressCornerImage;
    public Image collection6progressCornerImage;
    public Image collectionXprogressCornerImage;
    public Sprite lockedCornerSprite;
    public Sprite redCornerSprite;
    public Sprite orangeCornerSprite;
    public Sprite yellowCornerSprite;
    public Sprite greenCornerSprite;
    //collection 1
    public GameObject collectionTab1;
    public GameObject collectionTab1items;
    //collection 2
    public GameObject collectionTab2;
    /// <summary>
    /// The access flags are private and unserialized. Each starts false on a new instance and stays
    /// false until code sets it again, and Unity stores none of them.
    /// </summary>
    bool hasAccessToCollection2;
    public GameObject collectionTab2items;
    public GameObject collectionTab2locked;
    public Text collection2lockedText;
    //collection 3
    public GameObject collectionTab3;
    bool hasAccessToCollection3;
    public GameObject collectionTab3items;
    public GameObject collectionTab3locked;
    public Text collection3lockedText;
    //collection 4
    public GameObject collectionTab4;
    bool hasAccessToCollection4;
    public GameObject collectionTab4items;
    public GameObject collectionTab4locked;
    public Text collection4lockedText;
    //collection 5
    public GameObject collectionTab5;
    bool hasAccessToCollection5;
    public GameObject collectionTab5items;
    public GameObject collectionTab5locked;
    public Text collection5lockedText;
    //collection 6
    public GameObject collectionTab6;
    bool hasAccessToCollection6;
    public GameObject collectionTab6items;
    public GameObject collectionTab6locked;
    public Text collection6lockedText;
    //collectionX
    public GameObject collectionTabX;
    int limitForCollectionX;
    bool hasAccessToCollectionX;
    public GameObject collectionTabXitems;
    public GameObject collectionTabXlocked;
    public Text collection1progressText;
    public Text collection2progressText;
    public Text collection3progressText;
    public Text collection4progressText;
    public Text collection5progressText;
    public Text collection6progressText;
    public Text collectionXprogressText;
    //Item collection object (on collections where the item is clicked, shows the info)
    public GameObject collectionItemSlot;
    //CURRENT OBJECT (these are now on the side of the item all the time (instead of the earlier mouse hovering))
    public GameObject currentObjectHolder;
    /// <summary>
    /// This is a static reference to a scene object. Once that object is destroyed, Unity's ==
    /// reports it as null even though the reference is still held. Check it with == null, not
    /// ReferenceEquals or ?., which skip that check.
    /// </summary>
    public static GameObject currentObject; //an reference to the current object
    /// <summary>
    /// This is static, so it outlives the object it describes. It is not reset when currentObject
    /// changes unless code does it.
    /// </summary>
    public static bool hasDestroyedCurrentItemBefore;
    public int currentItemInterest; //a dependent value that stores the current item interest value for calculating the end of the crush look at CrushItem function
    public int currentItemControversy; //Depreciated
    public int currentItemToughness;
    public int currentItemExplosive;
    public float currentItemCrushAmount; //that is the size of the item that is crushed (so can facilitate differences in the values based on item size)
    public int currentItemTrending;
    public float currentItemLifespan; //in secs
    /// <summary>
    /// This field is static, so unlike the public currentItem values above it cannot be set in the
    /// Inspector. It keeps its last value across a reload.
    /// </summary>
    public static float currentItemSpeedBooster; //in percentage, 0 for most items, 10->20 for some specials

    //DAILY REPORT STUFF
    public GameObject dailyReportSponsorButton;
    public GameObject dailyReportPage1; //i want to make loops that go through the chidlren of the daily report page object, deactivating them and then going down the dailyReportPages (set 1-5) in a loop
    public GameObject dailyReportPage2;
    public GameObject dailyReportPage3;
    public GameObject dailyReportPage4;
    public Text sponsorPageReward;
    public Text sponsorPageDoubled; //This is the text object displaying miniscripting and it shows now much more items each item is worth on sponsor page
    public GameObject dailyReport;
    public Text dailyReportViewsText;
    public Text dailyReportSubChange; //Text object next to the subscriber icon
    public Image dailyReportSubImage;
    public Image topbarSubImage;
    public List<Image> loseGainSubImages; //If you need to change the color of the sub icon, add it to this list
    public Sprite redSub;
    public Sprite greenSub;
    public Sprite yellowSub;
    public Sprite orangeSub;
    public Sprite redFill; //Fill of the current channel health meter on the top bar
    public Sprite greenFill;
    public Sprite yellowFill;
    public Sprite orangeFill;
    public Text dailyReportLikes;
    public Text dailyReportDislikes;
    public Text dailyReportComments;
    public Text dailyReportMoney;
    public Image likeBar;

    //CHOOSE ITEM WINDOW VARIABLES
    public GameObject chooseItemWindow; //parent object, so i can turn it false/true
    public GameObject showChooseItemCurtainObject;

    //GAME VARIABLES
    public static bool gameOn; //determines the logic flow in fixedupdate, when it's over, close the game dead in its tracks
    public static bool gamePaused; //Toggle this to on by pressing the pause button, used to disable buttons and move the item up again for room to display the message to post
    /// <summary>
    /// This is a second pause flag. Setting gamePaused does not touch it, so each one has to be
    /// cleared on its own.
    /// </summary>
    public static bool gamePausedAlternative;
    /// <summary>
    /// successfulCrush, sponsoredCrush and cosmeticCrush are three independent bools, so more than
    /// one can be true at once. The code that reads them sets the precedence.
    /// </summary>
    public static bool successfulCrush; //bool if we have an "earned" crush, successful crush is always tied to the dailyreport page1
    public static bool sponsoredCrush; //we want to have sponsored crush as a category, we shouldnt just toggle successful,because of items slotx with random items,
    public static bool cosmeticCrush; //bool to check that if sucessful/sponsored, then can we give the cosmetic bonus because otherwise we would check for tnt item, if item has "can add special"
    /// <summary>
    /// This is static, so a claimed state lasts for the whole process and through scene reloads. On
    /// a fresh launch it is false again unless other code restores it.
    /// </summary>
    public static bool claimedSponsorReward; //can we claim the reward for sponsors or have we already doubled the daily reward



    //GAME BUTTON  IN TOP RIGHT
    public GameObject getMoreItemSlots;
    public Animator getMoreItemSlotsAnim;
    public Text getMoreItemSlotsAdText;
    public Text getMoreItemSlotsIapText;

    //ITEM SLOTS
    public Animator currencySwitchAnim; //animates the save diamonds object that is visible if the player loses for single slot and they had maximum slot count and item slot selection
    public Animator itemSlotsAnimator;
    public GameObject itemSlot1;
    public GameObject itemSlot2;
    public GameObject itemSlot3;
    public GameObject itemSlot4;
    public GameObject itemSlot5;
    public Sprite plusSprite; //'+' sprite for visual cue that item slots are available to purchase or get
    /// <summary>
    /// There is one int per slot, 1 to 5, and no array. Any change to how slots are picked has to
    /// be repeated for each of the five.
    /// </summary>
    int randomSlot1item;
    int randomSlot2item;
    int randomSlot3item;
    int randomSlot4item;
    int randomSlot5item;

    //CHOOSE WINDOW CATEGORY COLORS
    public List<Color> categoryColors; //We need to look up the colors from this list to the item categories to assign the right colors to the option
    /// <summary>
    /// Like the button colors, an unset Color here is (0,0,0,0) and draws nothing.
    /// </summary>
    public Color emptyColor;
    public Color crushedItemColor; //color of the item if the item has been crushed
    public Color unCrushedItemColor; //color of the sponsor page item that hasnt been clicked
    public Color notFoundItemColor; //color of the sponsor page item that hasnt been crushed but is found if the bonus is doubled

    //REPAIR POPUP AD WINDOW SPRITES FOR SWITCHING THE IMAGE WHEN CLICKED THE DIAMOND USING ALRIGHT
    public Sprite fullRepair1sprite;
    public Sprite fullRepair2sprite;
    public Sprite fullRepair3sprite;
    public Sprite buyFreeze1sprite;
    public Sprite buyFreeze2sprite;
    public Sprite buyFreeze3sprite;

    //IAP CONFIRM PURCHASE POPUP
    public GameObject storeConfirmPurchaseWindow;
    public Animator storeConfirmPurchaseWindowAnim; //close the window with animator (so we can take advantage of the curtain close delay (feels better))
    public Image storeConfirmPurchaseWindowItemImage;
    public Text storeConfirmPurchaseWindowItemText;
    public Text storeConfirmPurchaseWindowItemTitleText;
    public Text storeConfirmPurchaseWindowItemMessageText;
    public GameObject confirmationMoneyImageObject;
    public GameObject confirmationDiamondImageObject;
    public Image confirmationCurtainImage; //used for switching sprites (curtains bg)
    public Image confirmationCurtainRollImage; //used for switching the sprite
    public Image chooseItemCurtainImage;
    public Image chooseItemCurtainRollImage;
    public Sprite redCurtainSprite; // these are for video editing colours of the curtains (confirmation and chooseitem window)
    public Sprite redCurtainRollSprite;
    public Sprite purpleCurtainSprite;
    public Sprite purpleCurtainRollSprite;
    public Sprite whiteCurtainSprite;
    public Sprite whiteCurtainRollSprite;

    //EDITING PHASE VARIABLES
    //CamStuff
    public static int currentCamInt;
    //Slow motion stuff
    public GameObject slowMotionOnObject; //Hopping frog object, animated on continuous powersections and deactivated on failure, can also be used to turn on the meter when exiting
    public Animator slowMotionLeftSideAnimator; //We pull this back to the left and put the meter to view when entering the camS/
    int currentCrusherInt; //What type of crusher (of the list) is currently selected
    /// <summary>
    /// This private int is 0 until a store item is chosen, so 0 is also what it reads before any
    /// selection.
    /// </summary>
    int currentItemIdSelectedForPurchase; //This is used to select the items that need to be "unlocked" in the itemshop so we can add it to the itemIdAvailable list
    public Sprite purchasedItemSprite; //sprite that player sees when the item in the store is "purchased" 
    public Sprite selectedItemSprite; //sprite for the store when the player has selected the item (to show old and new items)
    public Sprite unPurchasedItemSprite; //original sprite for the store icon
    public GameObject cam1itemInStore;
    public GameObject cam2itemInStore;
    public GameObject cam3itemInStore;
    public GameObject cam4itemInStore;
    public GameObject cam5itemInStore;
    public GameObject cam6itemInStore;
    public GameObject cam7itemInStore;
    public GameObject cam8itemInStore;
    public GameObject cam9itemInStore;
    public GameObject cam10itemInStore;
    public Sprite cam1sprite;
    public Sprite cam2sprite;
    public Sprite cam3sprite;
    public Sprite cam4sprite;
    public Sprite cam5sprite;
    public Sprite cam6sprite;
    public Sprite cam7sprite;
    public Sprite cam8sprite;
    public Sprite cam9sprite;
    public Sprite cam10sprite;
    public Sprite currentCamSprite;
    /// <summary>
    /// There is one bool per camera, private and unserialized. Ownership starts false on every new
    /// GameManager and has to be set again by code, because Unity keeps none of it.
    /// </summary>
    bool hasCam1;
    bool hasCam2;
    bool hasCam3;
    bool hasCam4;
    bool hasCam5;
    bool hasCam6;
    bool hasCam7;
    bool hasCam8;
    bool hasCam9;
    bool hasCam10;
    float timeItTookToMakeTheVideo;

    //EDITING AND UPLOADING PHASE VARIABLES
    public Image editUploadTimeMeterFill; //fill imate of the "editing/uploading" meter that charges over time
    /// <summary>
    /// These are three separate phase bools rather than one value, so nothing here keeps them
    /// mutually exclusive. Code that moves to a new phase has to clear the old one itself.
    /// </summary>
    bool endCurtainsPhase;
    bool editPhase;
    bool uploadPhase;
    float uploadTime; //This is on its way to get garbage collected or to other use (animators are switchiong the effects)}

    //TUTORIAL
    public GameObject tutorial;
    /// <summary>
    /// This is static like the other progress fields. It is kept through scene reloads and is back
    /// to 0 on a fresh launch unless other code restores it.
    /// </summary>
    public static int tutorialPhaseInt;
    public static bool completedTutorial;

    //DEBUG STUFD
    public GameObject debuggerHolder; //on/offable from the gamemanager GO
    public Text debugText1; //Use to display on the device debuginformation

    public Text tutorialText;
    public Animator tutorialOverlayAnimator;
    public Animator tutorialBoardAnimator;
    public Animator tutorialCharacterAnimator;
    public GameObject tutorialStoreButton;
    public GameObject tutorialPlayButton;
    public Button tutorialOverlayButton;
    public GameObject topBar;

    //EDITING UPLOADING
    public GameObject editingUploadingGuideHand; //Automatically sets it to the left if the player isnt experimed on the crusher buttons
    public Animator editingCurtainImageBumbAnim; //makes the success image and the curtain bump a bit to playfully show the success
    public Animator editingCurtainBumbAnim;
    public Animator editingCurtain;
    public Animator uploadingCurtain;
    public Animator uploadingCurtainImageBumbAnim;
    public Animator uploadingCurtainBumbAnim;
    public GameObject UploadScreen;
    public Animator uploadScreenAnim;
    public Text uploadTextJoyText;
    /// <summary>
    /// Picking a line from an empty list by index throws ArgumentOutOfRangeException. Each list
    /// needs at least one entry if it is drawn from.
    /// </summary>
    public List<string> editingJoyTexts;
    public List<string> uploadingJoyTexts;
    public GameObject hugeCheckmark;
    public GameObject hugeFailmark;
    public GameObject businessWindow;


    //INGAME VARIABLES
    public GameObject meterPointer; //1/0, for when you lose, the pointer moves to the bottom and bumps
    public Animator pointerAnim;
    public Animator ingameItems;
    public GameObject ingameItemsObject;
    /// <summary>
    /// By the range stated here, both ends count as failure, so play stays strictly between 0 and
    /// 1. For example, 0.5 sits mid-meter and 1.0 has already failed.
    /// </summary>
    public static float pressure; // 1 => full pressure = failure, 0 => lowest pressure = failure
    /// <summary>
    /// This is 0 until it is assigned, and 0 is also the failing low end of pressure's range.
    /// </summary>
    float minPressure; //minimum pressure in the game, if the player releases, we cannot go further down from this
    public Sprite foodCategorySprite; //categorsisprites are for the trendbar
    public Sprite explosiveCategorySprite;
    public Sprite houseCategorySprite;
    public Sprite toyCategorySprite;
    public Sprite sportCategorySprite;
    public Sprite clothingCategorySprite;
    public Sprite electronicsCategorySprite;
    public Image trend1image;
    public Image trend2image;
    public Image trend3image;
    public Image trend4image;
    public Image trend5image;
    public GameObject trend1object;
    public GameObject trend2object;
    public GameObject trend3object;
    public GameObject trend4object;
    public GameObject trend5object;
    int trend1int; //these ints calculate the sum of the current trend (for food 1-6 because there might be other trends) it is used when the drop is calculated (trendMultiplier)
    int trend2int;
    int trend3int;
    int trend4int;
    int trend5int;
    /// <summary>
    /// Copying an int makes a snapshot. int is a value type, so a later change to trend1int leaves
    /// these untouched.
    /// </summary>
    int trend1forTheCrush;  //at the calculation of the crush, the previous trends are passed here so the changing trends don't change the outcome
    int trend2forTheCrush;
    int trend3forTheCrush;
    int trend4forTheCrush;
    int trend5forTheCrush;
    int trend6forTheCrush;
    int trend7forTheCrush;
    int currentSlot1trend;
    int currentSlot2trend;
    int currentSlot3trend;
    int currentSlot4trend;
    int currentSlot5trend;
    /// <summary>
    /// This static float is 0 until it is assigned, so any value multiplied by it before then comes
    /// out 0.
    /// </summary>
    public static float trendMultiplier; //now you can override this effect  script (that previously worked by chcking trend things in the CheckItemInterest function)
    int amountOfTrends; //we need to bring one more result (i.e. 3 max trend -> you actually get 4 with max and current+max)

    //WORKSHOP SIDE BUTTON (for tidying the screen, we have these whole buttons in one go, no need to have the gao't)
    public Animator allButtonsAnim;
    public GameObject menuButtonsHolder;
    public GameObject workshopHolder;
    public Animation dayTextBounceAnimation;

    //PAUSE CRUSH PAGE
    public GameObject pauseCrushHolder; //activate this, set texts accordingly, you can now press pause when needed!
    public GameObject pauseCrushPublishButton;
    public GameObject pauseCrushUnableToPublishButton;
    public Text pauseCrushMessageText;
    public Animator pauseCurtainAnimator;
    public Animator pauseHolderAnimator;
    //PausedReason
    public Text pauseReasonText; //Changing the message slightly to display why we pausedddd!



    //DAILY REPORT ITEM TAB VARIABLES
    public GameObject dailyReportReaction1; //Reactions happening in the middle of the game
    public GameObject dailyReportStartReaction1; //Reactions happening in the start of the game
    public GameObject dailyReportSlowMotion; //that indicates the amount the subscribers went up or down because of the slowmotion
    public GameObject dailyReportTrend1; //To display trends, can't use an array here unfortunately
    public GameObject dailyReportTrend2;
    public GameObject dailyReportTrend3;
    public GameObject dailyReportTrend4;
    public GameObject dailyReportTrend5;
    int viewsBeforeTrends;
    int viewsAfter1trend;
    int viewsAfter2trend;
    int viewsAfter3trend;
    int viewsAfter4trend;
    int viewsAfter5trend;
    int subsBeforeReaction; //Indicates what the subs were before clicking the react
    int subsAfterReaction1; //Indicates how much the 
    int subsBeforeStartReaction;
    int subsAfterStartReaction;
    int subsAfterSlowMotion;
    int subsBeforeSlowMotion;
    public static int gainedSubs; //this gives the amount of subs for current item (from interest down to amount of trends)

    //SPECIAL METER VARIABLES
    public List<GameObject> frozenMeterItems;
    /// <summary>
    /// The flag is static, but the timer below is per-instance. A new GameManager gets a zeroed
    /// frozenMeterTime while frozenMeterIsOn can still be true.
    /// </summary>
    public static bool frozenMeterIsOn;
    float frozenMeterTime;
    public GameObject powerChargeOnObject;
    public Animator powerChargeOnAnimator;
    float offerSpecialMeterAtY; // If the meter lands to this level, offer a chance to put the meter faster
    public Sprite specialMeterSymbolSprite; //the image that is changed in the Meter on which the mouse cursor lands
    //offers
    public Sprite midGameDiamondSprite;
    public Sprite midGameDiamondPackSprite;
    public Sprite midGameMoneySprite;
    public Sprite midGameMoneyPackSprite;
    public Sprite repairSymbol;  //this is used for the start bonus and for the midgame
    public Sprite midGameSlowMotionSprite;
    /// <summary>
    /// These per-game bools are private. A new game on the same GameManager starts with whatever
    /// the last game left, unless code clears them.
    /// </summary>
    bool midgameBonusOfferedThisGame; //so we only add this feature to the items that pass in the middle of the drop
    //postgame stats
    bool usedReactionThisGame;
    bool usedStartReactionThisGame;
    bool usedBombThisGame;
    bool usedSlowMotionBonusThisGame;
    /// <summary>
    /// Unlike the per-game bools around it, this is static. It also survives a new GameManager and
    /// a scene reload.
    /// </summary>
    public static bool successfulSlowMotion; //has to do with the item, not the button press or anything we just want to know if the player had a chance to slow the item down before it rose up, the fact that the LMB is down
    bool usedFreezeThisGame;
    bool usedRepairThisGame;
    bool usedDiamondThisGame;

    //THIS IS AFTER GAME HINTS PAGE OBJECTS

    public GameObject afterGameHintHolder; //This is the parent object to what this holder contains
    public Text afterGameHintTitle; //Like sub bonus doubled with reactions!
    public Text afterGameHintMessage;
    public Image afterGameHintImage;
    public GameObject afterGameHintReactionSideObject;
    public GameObject afterGameHintFreezeSideObject;
    public GameObject afterGameHintRepairSideObject;
    public GameObject afterGameHintPressureSideObject;
    public GameObject afterGameHintPowerSectionSideObject;
    public GameObject afterGameHintDiamondSectionSideObject;
    public GameObject afterGameHintStreakSectionSideObject;
    public GameObject afterGameHintSponsoredSectionSideObject;
    public GameObject afterGameHintUnfinishedSectionSideObject;
    public GameObject afterGameHintFreezePowerSectionSideObject;
    public GameObject afterGameHintWhitePressureObject;
    public GameObject afterGameHintChannelHealthObject;
    public GameObject afterGameHintCameraObject;
    public GameObject afterGameHintCategoryStreak; //This is used in the statistics to show the how the item category streak works
    public GameObject afterGameHintCollectionClickObject;
    public GameObject afterGameHintBombSideObject;
    public GameObject afterGameHintDisableAdsObject;
    public GameObject afterGameHintRerollObject;
    public GameObject afterGameHintSlowMotionObject;
    public GameObject afterGameHintChestObject;

    //These variables are for the after game hints, the hint for the meter section power section 
    //80 percentage meter variable! 
    public List<string> BeginnerMeters; //Adding different difficulties of meters to the game
    public List<string> EasyMeters;
    public List<string> MediumMeters;
    public List<string> HardMeters;
    public List<string> extremeMeters;
    public List<string> superExtremeMeters;
    /// <summary>
    /// These are public ints set in the Inspector, one per meter section from 1 to 8. Each lines up
    /// by number with a section image below.
    /// </summary>
    public int meterSection1damage; //these damage variables are for making a random update for functions for (rarely) for getting a section damaged when its crossed
    public int meterSection2damage;
    public int meterSection3damage;
    public int meterSection4damage;
    public int meterSection5damage;
    public int meterSection6damage;
    public int meterSection7damage;
    public int meterSection8damage;
    public Image meterSection1image;
    public Image meterSection2image;
    public Image meterSection3image;
    public Image meterSection4image;
    public Image meterSection5image;
    public Image meterSection6image;
    public Image meterSection7image;
    public Image meterSection8image;
    public List<Color> difficultyColos; //I need a list here to set the mood of the game (the colors based on the level of difficulty of the current meter
    //80 percentage meter variable!









    public int currentPowerSection;
    public GameObject powerSectionObject;
    public static bool isOnPowerSection;
    public ParticleSystem pumpSmokeParticles;




    //tutorial stuff
    public GameObject sponsorPageGuideHand;
    public GameObject commentsGuideHand1;
    public GameObject commentsGuideHand2;
    public GameObject commentsGuideHand3;
    public GameObject storeTutorialHand1; //guidehand for the store
    public GameObject storeTutorialHand2; //guide hand that shows the item in the store (vol meter), that you can tweak that to improve the odds of the trend that you might have chosen to work (cross referencing trends between themselves and statistics helps once it reallly get goingg)
    public GameObject reportTutorialHand1; //guidehand for iaps
    public GameObject closeReportTutorialHand;
    public GameObject reportLeaderboardButton;
    public GameObject reportAchiButton;
    public GameObject chooseItemTutorialTrends; //for the tutorial reasons (so the player can optimize picking new trends based on the guide hand)
    public Animator tutorialLogoAnimator;
    public GameObject areYouSureYouWantToCloseDailyReportObject;
    public Text areYouSureYouWantToCloseDailyReportMessageText;
    public Text areYouSureYouWantToCloseDailyReportStreakAmountText;
    public GameObject tutorialWorkshopButton; //guide hand for workshop
    public GameObject workshopTutorialHand1;
    public GameObject workshopTutorialHand2;



    //ANIMATORS (TOP STATS FOR THE HALO EMBLEMS AND FOR THE POWER SECTIONS FOR THE MAXIMUM GLOVE MODE)
    public Animator haloAnimator; //the six emblems on the top of the player UI screen (money, happiness, diamonds, repair, freezers, packages)
    public Animator powerSectionAnimator; //so we can animate the power section in on click (now that its not the child OBJECT) new and finalized ui flow
    public Animator collectExtraRepairAnimator; //Sweetening the tutorial collection reveal for the repairs and freezes
    public Animator collectExtraFreezeAnimator;


    //GIFT SCREEN AFTER FIRST EDITING
    public GameObject rewardScreen; //Once the player has finished editing and uploading and is unhappy with the result, we give her an item, 
    public Image rewardScreenItemImage; //This is the reward item image that is set up when the player edits first object
    public string rewardString;


    //ONCE PLAYER GOES TO COLLECTION SCREEN FOR THE FIRST TIME  (to indicate the uWin a new g upgrades (repair and freeze with the colelction popup, and then cliked to oepn the collection )
    public GameObject collectionBox; //Mystery box presented for vague incentive to go to collection window, also give an actual reward when clicked
    //then one off chest rewards open up current crush feature (chest opening)

    //UNLOCK SCREEN FOR COLLECTION AFTER CRUSHING ENOUGH ITEMS
    public GameObject unlockedScreen; //When the player has gathered enough progress (measured by total collection progress), we give the player an "I've unlocked new categories" screen
    public string unlockString;
    public Text unlockedScreenTitle;
    public Text unlockedScreenMessage;
    public Image unlockedScreenImage; //Image of the new unlocked category, so we need a picture here
    public Sprite collection2sprite; //sprites that appear on the unlock screen so the user can see what was unlocked
    public Sprite collection3sprite;
    public Sprite collection4sprite;
    public Sprite collection5sprite;
    public Sprite collection6sprite;

    //NEW OBJECT BADGE CONDITIONS
    public GameObject collectionNewObject;
    public GameObject collection1newObject;
    public GameObject collection2newObject;
    public GameObject collection3newObject;
    public GameObject collection4newObject;
    public GameObject collection5newObject;
    public GameObject collection6newObject;
    public GameObject collectionXnewObject;

    //STATISTICS CONDITIONS
    public Text dailyReportItemPageTotalItems;
    public Text dailyReportItemPageAmountOfCrushedCurrentItem;

    //CURRENT ITEM STREAK FROM THREE ITEMS
    public GameObject dailyReportItemStreakHolder;
    public Image dailyReportItemStreakImage;
    public Text dailyReportItemStreakText;

    public GameObject cheatingDetectedWindow; //Hacker countermeasures, hitting this window flags high intent hacker, we bring hackers to free play

    //WHATS NEW HOLDER to show on first start as a transition to the tutorial (quicklt explain some basic points) move to tutorial when clicked
    public GameObject whatsNewHolder;


    //Tutorial change
    //Mountains
    public Animator tutorialFillAnimator;
    public Animator tutorialMountainsAnimator;

    //BOX FRAME/border before first item slot open
    public GameObject brirarioBoxHolder;

    //sky text
    public Text skyText1;
    public Text skyText2;
    public Text skyText3;
    public Text skyText4;

    //trend streak holder and trends
    //Flame object
    public GameObject currentTrendStreakHolder;
    public Image currentTrendStreakFlameImage;
    public Text currentTrendStreakAmountText;

    public Sprite foodFlameSprite;
    public Sprite toyFlameSprite;
    public Sprite houseFlameSprite;
    public Sprite explosiveFlameSprite;
    public Sprite sportFlameSprite;
    public Sprite clothingFlameSprite;
    public Sprite electronicsFlameSprite;
    public List<Image> trendBarCategoryImages;

    //superReroll Price as a Text
    public Text superRerollPriceText;

    //tutorialHand for Edit buttons (they have different buttons now so a har is needed for that too)
    public GameObject reactRightTutorialHand;
    public GameObject reactLeftTutorialHand;

    bool overUi;

    public GameObject areYouSureToQuitHolder;
    public Text areYouSureToQuitMessageText;
    public Sprite sliderHandle;
    public Sprite lockedHandle;

    //collection menu sliders
    public Image collection1sliderKnob;
    public Image collection2sliderKnob;
    public Image collection3sliderKnob;
    public Image collection4sliderKnob;
    public Image collection5sliderKnob;
    public Image collection6sliderKnob;
    public Image collectionXsliderKnob;
    public Slider collection1slider;
    public ScrollRect collection1scrollRect;
    public Slider collection2slider;
    public ScrollRect collection2scrollRect;
    public Slider collection3slider;
    public ScrollRect collection3scrollRect;
    public Slider collection4slider;
    public ScrollRect collection4scrollRect;
    public Slider collection5slider;
    public ScrollRect collection5scrollRect;
    public Slider collection6slider;
    public ScrollRect collection6scrollRect;
    public Slider collectionXslider;
    public ScrollRect collectionXscrollRect;

    //progress page slider
    public Slider progressPageSlider;
    public ScrollRect progressPageScrollRect;

    //store cam slider
    public Slider storeCameraSlider;
    public ScrollRect storeCameraPageScrollRect;

    //store IAP slider
    public Slider storeIapSlider;
    public ScrollRect storeIapPageScrollRect;


    
    public Slider storeMerchandiseSlider;
    public ScrollRect storeMerchandiseScrollRect;

    //store report slider
    public Slider statistics1slider;
    public ScrollRect statistics1scrollRect;
    public Slider statistics2slider;
    public ScrollRect statistics2scrollRect;
    public Slider statistics3slider;
    public ScrollRect statistics3scrollRect;
    public Slider statistics4slider;
    public ScrollRect statistics4scrollRect;
    public Slider statistics5slider;
    public ScrollRect statistics5scrollRect;


    //buy texts + FLOATS
    public Text renvivoPriceText;
    public Text brirarioRepairerPriceText;
    public Text brirarioRepairerTitleText;
    public Text brirarioRepairerDescriptionText;
    public Text storePage4thSlotPriceText;
    public Text storePage5thSlotPriceText;

    //sending prices to floats
    public static float brirarioRepairerPriceFloat;
    public static float brirarioRepairer2PriceFloat;
    public static float brirarioRepairer3PriceFloat;
    public static float brirarioRepairer4PriceFloat;
    public static float brirarioRepairer5PriceFloat;
    public static float brirarioRepairer6PriceFloat;
    public static float renvivoBusinessPriceFloat;

    //diamonds price floats
    public static float diamondIapPack1priceFloat;
    public static float diamondIapPack2priceFloat;
    public static float diamondIapPack3priceFloat;

    //diamonds price texts
    public Text diamondIapPack1PriceText;
    public Text diamondIapPack2PriceText;
    public Text diamondIapPack3PriceText;

    public GameObject storeIapPage4thSlotHolder;
    public GameObject storeIapPage5thSlotHolder;

    //missing title names for collection 3
    public GameObject hasPurchasedBrirarioCheckmark;
    public GameObject hasPurchasedRenvivoCheckmark;
    public GameObject hasPurchased5thItemSlot;

    //discobery screen slots

    //discovery screen
    public GameObject discoveryScreen;
    public GameObject discoveryScrollList;
    public GameObject discoveryItemSlotPrefab;
    public Text discoveryScreenMessageText;
    public Text discoveryScreenTopBarTitleText;

    //Progress pages stuff
    public GameObject progressScrollList;
    public GameObject progressItemSlotPrefab;

    public Color greenColor;
    public Color whiteColor;

    public GameObject rateTheAppSreen;

    //NEW LDA INTEGRATION //
    public List<GameObject> prizeBalls;
    /// <summary>
    /// This static int is 0 until assigned and is kept across scene reloads.
    /// </summary>
    public static int globalPriceBallAmount; //defines what item
    /// <summary>
    /// This private wait timer starts at 0 on each new instance.
    /// </summary>
    float ballsWaitTime;
    public GameObject prizeScreenHolder; //Should show only if ads have been removed!
    public Animator prizeScreenAnimator;
    public GameObject prizeScreenFireWorks;
    public Animator prizeScreenCurtain;
    public Text offerAdDesText; //adjust the text accordingly for Virallican medium and beyond
    public Text offerAdPrizeAmountText;
    public GameObject offerDiamondsImage;
    public GameObject offerChestImage;
    public GameObject youGotChestHolder; //THIS HOLDS THE THREE EARLIER IMAGES FOR A BIT TOO CLOSE TO THE CHEST ART, SINCE THE CHEST IMAGES SHOW ADDITONAL FEATURES
    public Animator youGotChestAnimator; //to pop up the image when player gets chest of diamonds


    /// <summary>
    /// This is static, so the index outlives a reload. 0 is the first entry of a non-empty
    /// allObjects, and any value at or past its Count throws when used to index it.
    /// </summary>
    public static int itemIndexInAllObjects;
    /// <summary>
    /// This private int is 0 until code forces an item into slot 2.
    /// </summary>
    int forcedSlot2item; //This is like forcedItemSlot1(but i gotta hardcode the tutorial into working with 5 questions per one game, so i gotta force only to the second slot at the start of the tutorial) int for the start of the tutorial, tutorial needs "opening item slots videos/images" on hold until we get through the five different standard items

    //ITEM INFO tab on the UI bottom right

    //OBJECTS FOR SWITCH THE ITEM INFO INSIDE THE ITEM INFO HOLDER
    public GameObject itemInfoHolder;
    public GameObject itemInfoViralityUnknown;
    public GameObject itemInfoVirality0;
    public GameObject itemInfoVirality1;
    public GameObject itemInfoVirality2;
    public GameObject itemInfoVirality3;
    public GameObject itemInfoVirality4;
    public GameObject itemInfoVirality5;
    public GameObject itemInfoDoubledPrice;
    public GameObject itemInfoNotDoubledPrice;
    //itemstate appears if the item is not crushed yet and the viewer has the sponsored mode on, might not right now well find out:)
    //8 sponsor page - sponsored 1
    //10 sponsor page - virallican - 2
    public GameObject itemInfoState0; //Random item in the bulk book
    public GameObject itemInfoState1; //Virallican item in the bulk book
    public GameObject itemInfoState2; //Found item
    //itemInfoItemName is dependant in GameControll script
    public Text itemInfoItemName;
    public Text itemInfoItemCollectionOrSender; //A lot of collections have so many items that knowing that the source of the drop is needed on the info on what waht collection, what keyterm, and the category
    public Image itemInfoItemImage;
    public Image itemInfoItemTrendOrType; //to show trend sign (x at the moment, planned moment for trends and the rising colors)
    public List<Image> iteminfoTrendImages; //these are for the virallican categories if needed, the current virallican has 5x5x5 = 125 different options to post
    public GameObject itemInfoItemLockedHolder; //locked holder disables the itemstate holder if the item has not been crushed
    public Image itemInfoItemLockedImage; //so we have 6-7 items that need to state why are they still locked (sender is unknown)
    public Text itemInfoItemLockedReasonText; //Text that tells the keyword or the sender of the item (before discovering it)
    //Question mark art will update new sprites for new collections  (newItems, activeCheater, Milestone, 3step, ESP)
    public Sprite mailTypeSprite; //A letter mail as an icon for the mail, display this in the weird crushes (activeCheater) and the weekly challenge,  others get other sprites
    public Sprite questionMarkSprite; //still active cheating delete this if not needed
    public Sprite questionMarkButtonSprite; //color of the button (green means question mark, red means revealed
    /// <summary>
    /// This starts at 0 on a new instance, which is the same value a real request for item 0 would
    /// set.
    /// </summary>
    int itemInfoRequestedItemInteger; //This is the integer that tells what item infoshould be shown (source of the signal is the buttons in the collection(scripts: itemslots) or page 5 of the daily report)

    public Image nextButtonImage;
    public Image previousButtonImage;
    public Color blackButton;
    public Color unableBlackButton;
    //SWIPE TAB
    public GameObject dailyReportItemTab;
    public GameObject dailyReportItemTabState1;
    public GameObject dailyReportItemTabState2;
    public Text dailyReportItemTabItemName;
    public Text dailyReportItemTabItemCollectionOrSender;
    public Image dailyReportItemTabItemImage;
    public Image dailyReportItemTabTrendOrType;  //to show trend sign (x at the moment, planned moment for trends and the rising colors)
    public List<Image> dailyReportItemTabTrendImages;


    //to create virality images in the dailyreport tab
    public GameObject dailyReportVirality0;
    public GameObject dailyReportVirality1;
    public GameObject dailyReportVirality2;
    public GameObject dailyReportVirality3;
    public GameObject dailyReportVirality4;
    public GameObject dailyReportVirality5;
    public GameObject dailyReportDoubledPrice;
    public GameObject dailyReportNotDoubledPrice;

    //amount of crushed item text
    public Text itemInfoAmountOfCrushedThisItem; //show how many times the player has crushed one specific item
    public GameObject itemInfoAmountOfCrushedThisItemQuestionMark; //lock icon over the number

    //CREDITS (dunno if we even have this)
    public GameObject creditsCurtainHolder; //Curtains opening for credits WIP yuhuu
    public Animator creditsAnimator; //animator for the curtain opening, we cant have the original Animator editor because the other one is used for the sponsor page (maybe can combine those two later)

    //SETTINGS TOGGLE SWITCH ANIMATORING

    public GameObject settingsHolder; //All setting objects (inlcuding auto login force SSO that we need to put off for a moment)
    public Animator settingsAnimator;
    public GameObject restorePurchaseObjectForIOS;
    public GameObject autoLoginObjectForAndroid;
    public Animator autoLoginSwitchAnimator; //Switch for hiding or unhiding the playgames login switch (on the top left corner, we only hide it until platform support is added
    public Animator audioSwitchAnimator; //Toggles the audio
    public Animator adsSwitchAnimator; //Animator for the ads on/off switch
    //animator for switching the right text over the buttons

    int openSpecialDebug; //debug to see the different section types, (MAIN CAUSE WAS = SECTIONONE SPEED TO 0.2F)
    public GameObject guideForDummies;
    public GameObject vellemexScreenObject;
    public GameObject endScreenDtsAdButton; //in case of failure DTS give ad is the primary choice here
    public GameObject freeGiftClaimed; //for the case that the free gift has been claimed
    public GameObject freeGiftUnclaimed;
}
