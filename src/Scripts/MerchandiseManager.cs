/*
 * Runs seven merchandise order slots. Each slot moves through locked, waiting, offered, running
 * and done states, and all of its data lives in parallel static fields named by slot number.
 * LoadMerchandiseSaves restores those fields from PlayerPrefs at Start, and
 * CheckMerchSlotAvailables unlocks slots by subscriber count. HandleOrdersAfterCrush counts down
 * each waiting slot and calls GenerateOrders, which rolls an offer's item, currency, cost, prize
 * and duration. ConfirmOrderN pays the cost, Update counts the timer down and marks the order
 * done, and ClickOrderN pays out through ClaimMerchandiseReward and returns the slot to waiting.
 * Nearly every state change is followed by SaveMerchandise and UpdateOrderVisuals, which save and
 * redraw all seven slots at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The order fields are static, so they outlive this component and are shared by any instance. The
/// UI references are per instance, and merchandiseInstance points at the one that woke last.
/// </summary>
public class MerchandiseManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so the manager can be reached without a scene search. If several instances
    /// exist, the last one to run Awake is the one stored.
    /// </summary>
    public static MerchandiseManager merchandiseInstance;

    // States: (0=Unavailable, 1=Available, 2=Occupied, 3=Started, 4=Complete)
    public static int order1state = 0;
    public static int order2state = 0;
    public static int order3state = 0;
    public static int order4state = 0;
    public static int order5state = 0;
    public static int order6state = 0;
    public static int order7state = 0;

    /// <summary>
    /// Subscriber thresholds at which slots 2 to 7 leave state 0. Each is ten times the one before,
    /// from 500 up to 50,000,000, which still fits in an int. Slot 1's threshold is declared
    /// further down.
    /// </summary>
    public static int order2requirement = 500;
    public static int order3requirement = 5000;
    public static int order4requirement = 50000;
    public static int order5requirement = 500000;
    public static int order6requirement = 5000000;
    public static int order7requirement = 50000000;

    /// <summary>
    /// Set when an offer is generated. Update counts it down only while the slot's state is 3 or 4,
    /// and clamps it to 0 once it runs out.
    /// </summary>
    public static float order1time = 0; // Left in seconds
    public static float order2time = 0; // Left in seconds
    public static float order3time = 0; // Left in seconds
    public static float order4time = 0; // Left in seconds
    public static float order5time = 0; // Left in seconds
    public static float order6time = 0; // Left in seconds
    public static float order7time = 0; // Left in seconds

    /// <summary>
    /// Despite the name, this holds the full duration in seconds, copied from order1time when the
    /// offer is rolled. Update divides the remaining time by it to get the fill-bar fraction, so it
    /// must stay fixed while the order runs.
    /// </summary>
    public static float order1startTime = 0f;
    public static float order2startTime = 0f;
    public static float order3startTime = 0f;
    public static float order4startTime = 0f;
    public static float order5startTime = 0f;
    public static float order6startTime = 0f;
    public static float order7startTime = 0f;

    /// <summary>
    /// Currency the order charges. The code acts on "money" and "diamond", and LoadMerchandiseSaves
    /// stores "empty" when no save exists for a slot.
    /// </summary>
    public static string order1costIdentifier;
    public static string order2costIdentifier;
    public static string order3costIdentifier;
    public static string order4costIdentifier;
    public static string order5costIdentifier;
    public static string order6costIdentifier;
    public static string order7costIdentifier;
    /// <summary>
    /// Price in units of the cost currency, produced by RandomCost. It is never 0 for a generated
    /// order, because the money roll starts at 1 and the diamond table at 2.
    /// </summary>
    public static int order1costAmount = 0;
    public static int order2costAmount = 0;
    public static int order3costAmount = 0;
    public static int order4costAmount = 0;
    public static int order5costAmount = 0;
    public static int order6costAmount = 0;
    public static int order7costAmount = 0;

    /// <summary>
    /// Payout currency. Each GenerateOrderN ends by making it equal to the slot's cost currency.
    /// </summary>
    public static string order1prizeIdentifier;
    public static string order2prizeIdentifier;
    public static string order3prizeIdentifier;
    public static string order4prizeIdentifier;
    public static string order5prizeIdentifier;
    public static string order6prizeIdentifier;
    public static string order7prizeIdentifier;
    /// <summary>
    /// Payout amount, equal to the cost times the multiplier chosen in RandomPrize. For example, a
    /// cost of 5 with multiplier 3 gives 15.
    /// </summary>
    public static int order1prizeAmount = 0;
    public static int order2prizeAmount = 0;
    public static int order3prizeAmount = 0;
    public static int order4prizeAmount = 0;
    public static int order5prizeAmount = 0;
    public static int order6prizeAmount = 0;
    public static int order7prizeAmount = 0;

    /// <summary>
    /// Crushes left before a waiting slot (state 1) gets an offer. HandleOrdersAfterCrush subtracts
    /// one per crush, and GenerateOrders fires once the count is 0 or below.
    /// </summary>
    public static int order1waitCrushes = 0;
    public static int order2waitCrushes = 0;
    public static int order3waitCrushes = 0;
    public static int order4waitCrushes = 0;
    public static int order5waitCrushes = 0;
    public static int order6waitCrushes = 0;
    public static int order7waitCrushes = 0;
    /// <summary>
    /// Labels for the wait count. The singular "CRUSH" wording is used for any count of 1 or less.
    /// </summary>
    public Text order1waitCrushesText;
    public Text order2waitCrushesText;
    public Text order3waitCrushesText;
    public Text order4waitCrushesText;
    public Text order5waitCrushesText;
    public Text order6waitCrushesText;
    public Text order7waitCrushesText;


    /// <summary>
    /// Remaining time as text from ConvertSecondsToUnits. Update writes it each frame while the tab
    /// is open and time is positive, and UpdateOrderVisuals writes it on each refresh.
    /// </summary>
    public Text order1durationText;
    public Text order2durationText;
    public Text order3durationText;
    public Text order4durationText;
    public Text order5durationText;
    public Text order6durationText;
    public Text order7durationText;

    /// <summary>
    /// This field has no initializer, so it is 0. Slot 1 therefore unlocks the first time
    /// CheckMerchSlotAvailables runs with a subscriber count of 0 or more.
    /// </summary>
    public static int order1requirement;
    /// <summary>
    /// Show each slot's threshold formatted by Collection.grandsAndMillions. They are rewritten on
    /// every UpdateOrderVisuals call.
    /// </summary>
    public Text order1requirementText;
    public Text order2requirementText;
    public Text order3requirementText;
    public Text order4requirementText;
    public Text order5requirementText;
    public Text order6requirementText;
    public Text order7requirementText;

    /// <summary>
    /// Pool from which GenerateOrderN picks the cost currency at random. Entries other than "money"
    /// and "diamond" fall through to the default values in RandomCost, RandomPrize and
    /// RandomDuration.
    /// </summary>
    public List<string> costIdentifiers;
    public List<string> prizeIdentifiers;

    /// <summary>
    /// Each animator gets its slot's raw state, 0 to 4, as the integer parameter "State" in
    /// UpdateOrderVisuals.
    /// </summary>
    public Animator order1animator;
    public Animator order2animator;
    public Animator order3animator;
    public Animator order4animator;
    public Animator order5animator;
    public Animator order6animator;
    public Animator order7animator;

    /// <summary>
    /// Cost and prize amounts, written as plain integers by UpdateOrderVisuals.
    /// </summary>
    public Text order1costText;
    public Text order2costText;
    public Text order3costText;
    public Text order4costText;
    public Text order5costText;
    public Text order6costText;
    public Text order7costText;
    public Text order1prizeText;
    public Text order2prizeText;
    public Text order3prizeText;
    public Text order4prizeText;
    public Text order5prizeText;
    public Text order6prizeText;
    public Text order7prizeText;

    /// <summary>
    /// Set to moneySprite or diamondSprite by currency, then sized to that sprite's texture in
    /// pixels. An identifier that matches neither currency leaves the current sprite in place.
    /// </summary>
    public Image order1costImage;
    public Image order2costImage;
    public Image order3costImage;
    public Image order4costImage;
    public Image order5costImage;
    public Image order6costImage;
    public Image order7costImage;
    public Image order1prizeImage;
    public Image order2prizeImage;
    public Image order3prizeImage;
    public Image order4prizeImage;
    public Image order5prizeImage;
    public Image order6prizeImage;
    public Image order7prizeImage;
    /// <summary>
    /// Show the picture for the slot's merch item, chosen through the index of its identifier in
    /// merchandiseItemIdentifiers.
    /// </summary>
    public Image order1merchItemImage;
    public Image order2merchItemImage;
    public Image order3merchItemImage;
    public Image order4merchItemImage;
    public Image order5merchItemImage;
    public Image order6merchItemImage;
    public Image order7merchItemImage;

    /// <summary>
    /// Drawn at random from merchandiseItemIdentifiers. It must still be in that list when
    /// UpdateOrderVisuals runs, because IndexOf returns -1 for a missing entry and the sprite
    /// lookup then throws.
    /// </summary>
    public string order1merchandeItemIdentifier;
    public string order2merchandeItemIdentifier;
    public string order3merchandeItemIdentifier;
    public string order4merchandeItemIdentifier;
    public string order5merchandeItemIdentifier;
    public string order6merchandeItemIdentifier;
    public string order7merchandeItemIdentifier;

    /// <summary>
    /// Parallel lists: the sprite at index i pictures the identifier at index i. They must match in
    /// order and length, and the identifier list must not be empty when an item is drawn.
    /// </summary>
    public List<string> merchandiseItemIdentifiers;
    public List<Sprite> merchandiseSprites;

    public Sprite moneySprite;
    public Sprite diamondSprite;

    /// <summary>
    /// Each bar's x scale is set to the elapsed fraction of its order's duration. Its sprite is one
    /// of the four fills below, chosen by that fraction.
    /// </summary>
    public Image order1fillBar;
    public Image order2fillBar;
    public Image order3fillBar;
    public Image order4fillBar;
    public Image order5fillBar;
    public Image order6fillBar;
    public Image order7fillBar;

    /// <summary>
    /// Fill chosen by elapsed fraction: red above 0, orange from 0.25, yellow from 0.5 and green
    /// from 0.75.
    /// </summary>
    public Sprite redFill;
    public Sprite orangeFill;
    public Sprite yellowFill;
    public Sprite greenFill;

    /// <summary>
    /// Badge and count on the store button. The badge appears only while the store holder is
    /// inactive in the hierarchy.
    /// </summary>
    public Text storeButtonMerchandiseNotificatioAmountText;
    public GameObject storeButtonMerchandiseNotificationHolder;
    /// <summary>
    /// Badge and count on the merchandise tab. The badge appears only while the tab itself is
    /// inactive.
    /// </summary>
    public Text merchandiseTabNotificationAmountText;
    public GameObject merchandiseTabNotificationHolder;
    public GameObject merchandiseTab;
    public GameObject storeHolder;
    /// <summary>
    /// Switched on while no CompletedFirstOrder key exists and switched off by the first claim. The
    /// same key gates slots 2 to 7 in the badge count.
    /// </summary>
    public List<GameObject> additionalLocks;
    /// <summary>
    /// Switched on in UpdateOrderVisuals when GameManager.hasPurchasedRenvivo is set. Nothing in
    /// this class switches them off again.
    /// </summary>
    public List<GameObject> additionalFills;

    /// <summary>
    /// First-order setup for slot 1. While no CompletedFirstOrder key exists, decline is disabled
    /// and the hand is shown; paying for slot 1 hides the hand, and the first claim re-enables
    /// decline.
    /// </summary>
    public Button order1declineButton;
    public GameObject order1confirmHand;

    /// <summary>
    /// LoadMerchandiseSaves fills debugText1 to debugText7 with one slot each. The line starts with
    /// the state and then lists the other loaded values, separated by spaces, in load order.
    /// </summary>
    public Text debugText1;
    public Text debugText2;
    public Text debugText3;
    public Text debugText4;
    public Text debugText5;
    public Text debugText6;
    public Text debugText7;
    public Text debugText8;
    public Text debugText9;

    /// <summary>
    /// Unity runs Awake on scene objects before any Start, so merchandiseInstance is set before
    /// other components' Start methods run.
    /// </summary>
    private void Awake()
    {
        merchandiseInstance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Loading must come first. UpdateOrderVisuals looks up sprites by the loaded merch
        // identifiers and passes the loaded states to the animators.
        LoadMerchandiseSaves();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Restores all nine saved fields of each slot. A missing key falls back to state 0, zero
    /// timers and amounts, "empty" currencies, a random wait count and a random merch item. The
    /// method then saves at once so the random fallbacks stay fixed. It unlocks slots by subscriber
    /// count, refreshes the badges, and sets up slot 1's first-order controls if no order has been
    /// completed.
    /// </summary>
    public void LoadMerchandiseSaves()
    {
        /* ------------------------- */
        if (PlayerPrefs.HasKey("order1state"))
        {
            order1state = PlayerPrefs.GetInt("order1state");
        }
        else
        {
            order1state = 0;
        }
        // Plain assignment here, not +=, so each load starts the debug line fresh. The remaining
        // fields are appended after a space.
        debugText1.text = order1state + "";

        if (PlayerPrefs.HasKey("order1time"))
        {
            // Remaining seconds are restored as saved. Any time that passed between the last
            // SaveMerchandise and quitting is not subtracted here.
            order1time = PlayerPrefs.GetFloat("order1time");
        }
        else
        {
            order1time = 0;
        }
        debugText1.text += " " + order1time;

        if (PlayerPrefs.HasKey("order1startTime"))
        {
            // Restores the full duration. This keeps the fill-bar fraction continuous across
            // sessions, for example 45 left of 180 reloads as 0.75.
            order1startTime = PlayerPrefs.GetFloat("order1startTime");
        }
        else
        {
            order1startTime = 0;
        }
        debugText1.text += " " + order1startTime;

        if (PlayerPrefs.HasKey("order1waitCrushes"))
        {
            order1waitCrushes = PlayerPrefs.GetInt("order1waitCrushes");
        }
        else
        {
            // A fresh save gets a random wait from RandomWaitCrushes, for example 2 or 3 crushes
            // under 100 subscribers.
            order1waitCrushes = RandomWaitCrushes();
        }
        debugText1.text += " " + order1waitCrushes;

        if (PlayerPrefs.HasKey("order1costIdentifier"))
        {
            order1costIdentifier = PlayerPrefs.GetString("order1costIdentifier");
        }
        else
        {
            // Placeholder currency for a slot that has never had an offer. No branch in
            // UpdateOrderVisuals matches it, so the cost image keeps its existing sprite.
            order1costIdentifier = "empty";
        }
        debugText1.text += " " + order1costIdentifier;

        if (PlayerPrefs.HasKey("order1costAmount"))
        {
            order1costAmount = PlayerPrefs.GetInt("order1costAmount");
        }
        else
        {
            order1costAmount = 0;
        }
        debugText1.text += " " + order1costAmount;

        if (PlayerPrefs.HasKey("order1prizeIdentifier"))
        {
            order1prizeIdentifier = PlayerPrefs.GetString("order1prizeIdentifier");
        }
        else
        {
            // Same placeholder as the cost currency. The prize image also keeps its existing
            // sprite until a real order is rolled.
            order1prizeIdentifier = "empty";
        }
        debugText1.text += " " + order1prizeIdentifier;

        if (PlayerPrefs.HasKey("order1prizeAmount"))
        {
            order1prizeAmount = PlayerPrefs.GetInt("order1prizeAmount");
        }
        else
        {
            order1prizeAmount = 0;
        }
        debugText1.text += " " + order1prizeAmount;

        if (PlayerPrefs.HasKey("order1merchandeItemIdentifier"))
        {
            order1merchandeItemIdentifier = PlayerPrefs.GetString("order1merchandeItemIdentifier");
        }
        else
        {
            // With int arguments, Random.Range excludes the upper bound, so any index from 0 to
            // Count-1 can be drawn. The list must be non-empty here.
            order1merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText1.text += " " + order1merchandeItemIdentifier;





        /* ------------------------- */
        if (PlayerPrefs.HasKey("order2state"))
        {
            // Slot 2 repeats slot 1's loading pattern with keys prefixed "order2". A missing state
            // leaves it locked until 500 subscribers.
            order2state = PlayerPrefs.GetInt("order2state");
        }
        else
        {
            order2state = 0;
        }
        debugText2.text = order2state + "";

        if (PlayerPrefs.HasKey("order2time"))
        {
            order2time = PlayerPrefs.GetFloat("order2time");
        }
        else
        {
            order2time = 0;
        }
        debugText2.text += " " + order2time;

        if (PlayerPrefs.HasKey("order2startTime"))
        {
            order2startTime = PlayerPrefs.GetFloat("order2startTime");
        }
        else
        {
            order2startTime = 0;
        }
        debugText2.text += " " + order2startTime;

        if (PlayerPrefs.HasKey("order2waitCrushes"))
        {
            order2waitCrushes = PlayerPrefs.GetInt("order2waitCrushes");
        }
        else
        {
            // Rolled with the current subscriber count, so a save started at a higher count gets a
            // longer wait range.
            order2waitCrushes = RandomWaitCrushes();
        }
        debugText2.text += " " + order2waitCrushes;

        if (PlayerPrefs.HasKey("order2costIdentifier"))
        {
            order2costIdentifier = PlayerPrefs.GetString("order2costIdentifier");
        }
        else
        {
            order2costIdentifier = "empty";
        }
        debugText2.text += " " + order2costIdentifier;

        if (PlayerPrefs.HasKey("order2costAmount"))
        {
            order2costAmount = PlayerPrefs.GetInt("order2costAmount");
        }
        else
        {
            order2costAmount = 0;
        }
        debugText2.text += " " + order2costAmount;

        if (PlayerPrefs.HasKey("order2prizeIdentifier"))
        {
            order2prizeIdentifier = PlayerPrefs.GetString("order2prizeIdentifier");
        }
        else
        {
            order2prizeIdentifier = "empty";
        }
        debugText2.text += " " + order2prizeIdentifier;

        if (PlayerPrefs.HasKey("order2prizeAmount"))
        {
            order2prizeAmount = PlayerPrefs.GetInt("order2prizeAmount");
        }
        else
        {
            order2prizeAmount = 0;
        }
        debugText2.text += " " + order2prizeAmount;

        if (PlayerPrefs.HasKey("order2merchandeItemIdentifier"))
        {
            order2merchandeItemIdentifier = PlayerPrefs.GetString("order2merchandeItemIdentifier");
        }
        else
        {
            order2merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText2.text += " " + order2merchandeItemIdentifier;




        /* ------------------------- */
        if (PlayerPrefs.HasKey("order3state"))
        {
            // Slot 3 loads the same nine keys, prefixed "order3". Its threshold is 5,000
            // subscribers.
            order3state = PlayerPrefs.GetInt("order3state");
        }
        else
        {
            order3state = 0;
        }
        debugText3.text = order3state + "";

        if (PlayerPrefs.HasKey("order3time"))
        {
            order3time = PlayerPrefs.GetFloat("order3time");
        }
        else
        {
            order3time = 0;
        }
        debugText3.text += " " + order3time;

        if (PlayerPrefs.HasKey("order3startTime"))
        {
            order3startTime = PlayerPrefs.GetFloat("order3startTime");
        }
        else
        {
            order3startTime = 0;
        }
        debugText3.text += " " + order3startTime;

        if (PlayerPrefs.HasKey("order3waitCrushes"))
        {
            order3waitCrushes = PlayerPrefs.GetInt("order3waitCrushes");
        }
        else
        {
            // A random fallback here is saved at the end of this method, so the same value comes
            // back on the next load.
            order3waitCrushes = RandomWaitCrushes();
        }
        debugText3.text += " " + order3waitCrushes;

        if (PlayerPrefs.HasKey("order3costIdentifier"))
        {
            order3costIdentifier = PlayerPrefs.GetString("order3costIdentifier");
        }
        else
        {
            order3costIdentifier = "empty";
        }
        debugText3.text += " " + order3costIdentifier;

        if (PlayerPrefs.HasKey("order3costAmount"))
        {
            order3costAmount = PlayerPrefs.GetInt("order3costAmount");
        }
        else
        {
            order3costAmount = 0;
        }
        debugText3.text += " " + order3costAmount;

        if (PlayerPrefs.HasKey("order3prizeIdentifier"))
        {
            order3prizeIdentifier = PlayerPrefs.GetString("order3prizeIdentifier");
        }
        else
        {
            order3prizeIdentifier = "empty";
        }
        debugText3.text += " " + order3prizeIdentifier;

        if (PlayerPrefs.HasKey("order3prizeAmount"))
        {
            order3prizeAmount = PlayerPrefs.GetInt("order3prizeAmount");
        }
        else
        {
            order3prizeAmount = 0;
        }
        debugText3.text += " " + order3prizeAmount;

        if (PlayerPrefs.HasKey("order3merchandeItemIdentifier"))
        {
            order3merchandeItemIdentifier = PlayerPrefs.GetString("order3merchandeItemIdentifier");
        }
        else
        {
            order3merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText3.text += " " + order3merchandeItemIdentifier;




        /* ------------------------- */
        if (PlayerPrefs.HasKey("order4state"))
        {
            // Slot 4 loads its nine keys. With no save it stays at state 0 until 50,000
            // subscribers.
            order4state = PlayerPrefs.GetInt("order4state");
        }
        else
        {
            order4state = 0;
        }
        debugText4.text = order4state + "";

        if (PlayerPrefs.HasKey("order4time"))
        {
            order4time = PlayerPrefs.GetFloat("order4time");
        }
        else
        {
            order4time = 0;
        }
        debugText4.text += " " + order4time;

        if (PlayerPrefs.HasKey("order4startTime"))
        {
            order4startTime = PlayerPrefs.GetFloat("order4startTime");
        }
        else
        {
            order4startTime = 0;
        }
        debugText4.text += " " + order4startTime;

        if (PlayerPrefs.HasKey("order4waitCrushes"))
        {
            order4waitCrushes = PlayerPrefs.GetInt("order4waitCrushes");
        }
        else
        {
            order4waitCrushes = RandomWaitCrushes();
        }
        debugText4.text += " " + order4waitCrushes;

        if (PlayerPrefs.HasKey("order4costIdentifier"))
        {
            order4costIdentifier = PlayerPrefs.GetString("order4costIdentifier");
        }
        else
        {
            order4costIdentifier = "empty";
        }
        debugText4.text += " " + order4costIdentifier;

        if (PlayerPrefs.HasKey("order4costAmount"))
        {
            order4costAmount = PlayerPrefs.GetInt("order4costAmount");
        }
        else
        {
            order4costAmount = 0;
        }
        debugText4.text += " " + order4costAmount;

        if (PlayerPrefs.HasKey("order4prizeIdentifier"))
        {
            order4prizeIdentifier = PlayerPrefs.GetString("order4prizeIdentifier");
        }
        else
        {
            order4prizeIdentifier = "empty";
        }
        debugText4.text += " " + order4prizeIdentifier;

        if (PlayerPrefs.HasKey("order4prizeAmount"))
        {
            order4prizeAmount = PlayerPrefs.GetInt("order4prizeAmount");
        }
        else
        {
            order4prizeAmount = 0;
        }
        debugText4.text += " " + order4prizeAmount;

        if (PlayerPrefs.HasKey("order4merchandeItemIdentifier"))
        {
            order4merchandeItemIdentifier = PlayerPrefs.GetString("order4merchandeItemIdentifier");
        }
        else
        {
            order4merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText4.text += " " + order4merchandeItemIdentifier;




        /* ------------------------- */
        if (PlayerPrefs.HasKey("order5state"))
        {
            // Slot 5 loads its nine keys. Its threshold is 500,000 subscribers.
            order5state = PlayerPrefs.GetInt("order5state");
        }
        else
        {
            order5state = 0;
        }
        debugText5.text = order5state + "";

        if (PlayerPrefs.HasKey("order5time"))
        {
            order5time = PlayerPrefs.GetFloat("order5time");
        }
        else
        {
            order5time = 0;
        }
        debugText5.text += " " + order5time;

        if (PlayerPrefs.HasKey("order5startTime"))
        {
            order5startTime = PlayerPrefs.GetFloat("order5startTime");
        }
        else
        {
            order5startTime = 0;
        }
        debugText5.text += " " + order5startTime;

        if (PlayerPrefs.HasKey("order5waitCrushes"))
        {
            order5waitCrushes = PlayerPrefs.GetInt("order5waitCrushes");
        }
        else
        {
            order5waitCrushes = RandomWaitCrushes();
        }
        debugText5.text += " " + order5waitCrushes;

        if (PlayerPrefs.HasKey("order5costIdentifier"))
        {
            order5costIdentifier = PlayerPrefs.GetString("order5costIdentifier");
        }
        else
        {
            order5costIdentifier = "empty";
        }
        debugText5.text += " " + order5costIdentifier;

        if (PlayerPrefs.HasKey("order5costAmount"))
        {
            order5costAmount = PlayerPrefs.GetInt("order5costAmount");
        }
        else
        {
            order5costAmount = 0;
        }
        debugText5.text += " " + order5costAmount;

        if (PlayerPrefs.HasKey("order5prizeIdentifier"))
        {
            order5prizeIdentifier = PlayerPrefs.GetString("order5prizeIdentifier");
        }
        else
        {
            order5prizeIdentifier = "empty";
        }
        debugText5.text += " " + order5prizeIdentifier;

        if (PlayerPrefs.HasKey("order5prizeAmount"))
        {
            order5prizeAmount = PlayerPrefs.GetInt("order5prizeAmount");
        }
        else
        {
            order5prizeAmount = 0;
        }
        debugText5.text += " " + order5prizeAmount;

        if (PlayerPrefs.HasKey("order5merchandeItemIdentifier"))
        {
            order5merchandeItemIdentifier = PlayerPrefs.GetString("order5merchandeItemIdentifier");
        }
        else
        {
            order5merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText5.text += " " + order5merchandeItemIdentifier;





        /* ------------------------- */
        if (PlayerPrefs.HasKey("order6state"))
        {
            // Slot 6 loads its nine keys. Its threshold is 5,000,000 subscribers.
            order6state = PlayerPrefs.GetInt("order6state");
        }
        else
        {
            order6state = 0;
        }
        debugText6.text = order6state + "";

        if (PlayerPrefs.HasKey("order6time"))
        {
            order6time = PlayerPrefs.GetFloat("order6time");
        }
        else
        {
            order6time = 0;
        }
        debugText6.text += " " + order6time;

        if (PlayerPrefs.HasKey("order6startTime"))
        {
            order6startTime = PlayerPrefs.GetFloat("order6startTime");
        }
        else
        {
            order6startTime = 0;
        }
        debugText6.text += " " + order6startTime;

        if (PlayerPrefs.HasKey("order6waitCrushes"))
        {
            order6waitCrushes = PlayerPrefs.GetInt("order6waitCrushes");
        }
        else
        {
            order6waitCrushes = RandomWaitCrushes();
        }
        debugText6.text += " " + order6waitCrushes;

        if (PlayerPrefs.HasKey("order6costIdentifier"))
        {
            order6costIdentifier = PlayerPrefs.GetString("order6costIdentifier");
        }
        else
        {
            order6costIdentifier = "empty";
        }
        debugText6.text += " " + order6costIdentifier;

        if (PlayerPrefs.HasKey("order6costAmount"))
        {
            order6costAmount = PlayerPrefs.GetInt("order6costAmount");
        }
        else
        {
            order6costAmount = 0;
        }
        debugText6.text += " " + order6costAmount;

        if (PlayerPrefs.HasKey("order6prizeIdentifier"))
        {
            order6prizeIdentifier = PlayerPrefs.GetString("order6prizeIdentifier");
        }
        else
        {
            order6prizeIdentifier = "empty";
        }
        debugText6.text += " " + order6prizeIdentifier;

        if (PlayerPrefs.HasKey("order6prizeAmount"))
        {
            order6prizeAmount = PlayerPrefs.GetInt("order6prizeAmount");
        }
        else
        {
            order6prizeAmount = 0;
        }
        debugText6.text += " " + order6prizeAmount;

        if (PlayerPrefs.HasKey("order6merchandeItemIdentifier"))
        {
            order6merchandeItemIdentifier = PlayerPrefs.GetString("order6merchandeItemIdentifier");
        }
        else
        {
            order6merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText6.text += " " + order6merchandeItemIdentifier;





        /* ------------------------- */
        if (PlayerPrefs.HasKey("order7state"))
        {
            // Slot 7 loads its nine keys. Its threshold, 50,000,000, is the highest of the seven.
            order7state = PlayerPrefs.GetInt("order7state");
        }
        else
        {
            order7state = 0;
        }
        debugText7.text = order7state + "";

        if (PlayerPrefs.HasKey("order7time"))
        {
            order7time = PlayerPrefs.GetFloat("order7time");
        }
        else
        {
            order7time = 0;
        }
        debugText7.text += " " + order7time;

        if (PlayerPrefs.HasKey("order7startTime"))
        {
            order7startTime = PlayerPrefs.GetFloat("order7startTime");
        }
        else
        {
            order7startTime = 0;
        }
        debugText7.text += " " + order7startTime;

        if (PlayerPrefs.HasKey("order7waitCrushes"))
        {
            order7waitCrushes = PlayerPrefs.GetInt("order7waitCrushes");
        }
        else
        {
            order7waitCrushes = RandomWaitCrushes();
        }
        debugText7.text += " " + order7waitCrushes;

        if (PlayerPrefs.HasKey("order7costIdentifier"))
        {
            order7costIdentifier = PlayerPrefs.GetString("order7costIdentifier");
        }
        else
        {
            order7costIdentifier = "empty";
        }
        debugText7.text += " " + order7costIdentifier;

        if (PlayerPrefs.HasKey("order7costAmount"))
        {
            order7costAmount = PlayerPrefs.GetInt("order7costAmount");
        }
        else
        {
            order7costAmount = 0;
        }
        debugText7.text += " " + order7costAmount;

        if (PlayerPrefs.HasKey("order7prizeIdentifier"))
        {
            order7prizeIdentifier = PlayerPrefs.GetString("order7prizeIdentifier");
        }
        else
        {
            order7prizeIdentifier = "empty";
        }
        debugText7.text += " " + order7prizeIdentifier;

        if (PlayerPrefs.HasKey("order7prizeAmount"))
        {
            order7prizeAmount = PlayerPrefs.GetInt("order7prizeAmount");
        }
        else
        {
            order7prizeAmount = 0;
        }
        debugText7.text += " " + order7prizeAmount;

        if (PlayerPrefs.HasKey("order7merchandeItemIdentifier"))
        {
            order7merchandeItemIdentifier = PlayerPrefs.GetString("order7merchandeItemIdentifier");
        }
        else
        {
            // The last random fallback. After this line every slot has a merch identifier, which
            // UpdateOrderVisuals needs for its sprite lookup.
            order7merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        }
        debugText7.text += " " + order7merchandeItemIdentifier;

        // Persists the fallbacks chosen above, so a random wait count or merch item picked on a
        // fresh install stays the same on the next load.
        SaveMerchandise();

        // Unlocks any slot whose threshold the player has already reached, even if it was saved as
        // locked. Start's UpdateOrderVisuals call then draws the result.
        CheckMerchSlotAvailables();

        // Runs after loading and unlocking, so the badges count the states just restored.
        HandleMerchandiseNotificationStuff();

        // No CompletedFirstOrder key means no reward has ever been claimed. Decline on slot 1 is
        // disabled, the hand is shown and the extra locks are switched on; ClaimMerchandiseReward
        // reverses all three on the first claim.
        if (!PlayerPrefs.HasKey("CompletedFirstOrder"))
        {
            order1declineButton.interactable = false;
            order1confirmHand.SetActive(true);
            foreach (GameObject i in additionalLocks)
            {
                i.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Counts slots that need the player: state 2, an offer waiting, or state 4, ready to claim.
    /// The count appears on the store button and merchandise tab badges. Until the first order is
    /// completed only slot 1 is counted. Example: after the first order, slot 1 in state 4 and slot
    /// 3 in state 2 give a count of 2.
    /// </summary>
    public void HandleMerchandiseNotificationStuff()
    {
        int tempCount = 0;

        // Both badges are hidden first and shown again only when needed, so a count that drops to
        // 0 clears them.
        storeButtonMerchandiseNotificationHolder.SetActive(false);
        merchandiseTabNotificationHolder.SetActive(false);

        if (order1state == 2 || order1state == 4)
        {
            tempCount += 1;
        }

        // Slots 2 to 7 are ignored until CompletedFirstOrder exists, even if their state is 2 or
        // 4.
        if (PlayerPrefs.HasKey("CompletedFirstOrder"))
        {
            if (order2state == 2 || order2state == 4)
            {
                tempCount += 1;
            }

            if (order3state == 2 || order3state == 4)
            {
                tempCount += 1;
            }

            if (order4state == 2 || order4state == 4)
            {
                tempCount += 1;
            }

            if (order5state == 2 || order5state == 4)
            {
                tempCount += 1;
            }

            if (order6state == 2 || order6state == 4)
            {
                tempCount += 1;
            }

            if (order7state == 2 || order7state == 4)
            {
                tempCount += 1;
            }
        }

        if (tempCount > 0)
        {
            // No badge is shown for a panel that is already open in the hierarchy, but the count
            // text is still updated.
            if (!storeHolder.activeInHierarchy)
            {
                storeButtonMerchandiseNotificationHolder.SetActive(true);
            }
            if (!merchandiseTab.activeInHierarchy)
            {
                merchandiseTabNotificationHolder.SetActive(true);
            }
        }

        // Written even when the count is 0 and the badges are hidden, so a badge shown later
        // starts with the right number.
        storeButtonMerchandiseNotificatioAmountText.text = tempCount + "";
        merchandiseTabNotificationAmountText.text = tempCount + "";
    }

    /// <summary>
    /// Does two passes each frame. The first advances each running timer and marks finished orders
    /// done. The second redraws timer text and fill bars, only while the merchandise tab is active
    /// in the hierarchy. Timers use unscaledDeltaTime, so they keep running when Time.timeScale is
    /// lowered or set to 0.
    /// </summary>
    private void Update()
    {
        #region ORDER 1

        // Both state 3 (running) and state 4 (done) enter here. A done order keeps having its time
        // clamped to 0 each frame.
        if (order1state > 2)
        {
            if (order1time > 0)
            {
                // This can overshoot below zero by up to one frame's time. The else branch sets it
                // back to 0 on the next frame.
                order1time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                // The switch to state 4 happens once. After that this branch is skipped, so the
                // save, redraw and badge refresh are not repeated every frame. For example, a
                // 20-second first order at 60 frames per second reaches here after about 1,200
                // frames.
                if (order1state == 3)
                {
                    order1state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order1time = 0;
            }
        }

        #endregion ORDER 1


        #region ORDER 2

        // Slot 2's countdown follows the same rules as slot 1's, including the one-time save and
        // redraw when it hits zero.
        if (order2state > 2)
        {
            if (order2time > 0)
            {
                order2time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order2state == 3)
                {
                    order2state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order2time = 0;
            }
        }

        #endregion ORDER 2


        #region ORDER 3

        // Slot 3's countdown. When it hits zero, the badge refresh counts it only if
        // CompletedFirstOrder exists.
        if (order3state > 2)
        {
            if (order3time > 0)
            {
                order3time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order3state == 3)
                {
                    order3state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order3time = 0;
            }
        }

        #endregion ORDER 3


        #region ORDER 4

        // Slot 4's countdown. Its saved remaining time changes only when some SaveMerchandise call
        // runs.
        if (order4state > 2)
        {
            if (order4time > 0)
            {
                order4time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order4state == 3)
                {
                    order4state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order4time = 0;
            }
        }

        #endregion ORDER 4


        #region ORDER 5

        // Slot 5's countdown, driven by unscaled frame time like the others.
        if (order5state > 2)
        {
            if (order5time > 0)
            {
                order5time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order5state == 3)
                {
                    order5state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order5time = 0;
            }
        }

        #endregion ORDER 5


        #region ORDER 6

        // Slot 6's countdown. A finished order stays in state 4 until ClickOrder6 claims it.
        if (order6state > 2)
        {
            if (order6time > 0)
            {
                order6time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order6state == 3)
                {
                    order6state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order6time = 0;
            }
        }

        #endregion ORDER 6


        #region ORDER 7

        // Slot 7's countdown. After this, the visual pass runs only if the tab is open.
        if (order7state > 2)
        {
            if (order7time > 0)
            {
                order7time -= 1 * Time.unscaledDeltaTime;
            }
            else
            {
                if (order7state == 3)
                {
                    order7state = 4;
                    SaveMerchandise();
                    UpdateOrderVisuals();
                    HandleMerchandiseNotificationStuff();
                }
                order7time = 0;
            }
        }

        #endregion ORDER 7

        // Skipped while the tab is hidden, so text and bars update only while visible. The timers
        // above still advance either way.
        if (merchandiseTab.activeInHierarchy)
        {
            #region ORDER 1

            // Once time reaches 0 the text is left alone, keeping its last positive value until
            // UpdateOrderVisuals rewrites it as "0s".
            if (order1time > 0)
            {
                order1durationText.text = ConvertSecondsToUnits(order1time) + "";
            }

            // Fraction of the duration already elapsed. Example: startTime 180 and order1time 45
            // give 1 - 0.25 = 0.75, a green bar at three-quarter width. If both values are 0 the
            // result is NaN, every comparison below is false, and the bar is left unchanged.
            float order1timePercentage = 1 - (order1time / order1startTime);

            // Thresholds are checked from highest down, so each fraction gets exactly one sprite.
            // A fraction of 0 or less keeps the previous sprite.
            if (order1timePercentage >= 0.75f)
            {
                order1fillBar.sprite = greenFill;
            }
            else if (order1timePercentage >= 0.5f)
            {
                order1fillBar.sprite = yellowFill;
            }
            else if (order1timePercentage >= 0.25f)
            {
                order1fillBar.sprite = orangeFill;
            }
            else if (order1timePercentage > 0)
            {
                order1fillBar.sprite = redFill;
            }

            // Scale is applied only for a positive, finite fraction. A freshly rolled offer has
            // time equal to startTime, giving exactly 0, so its bar keeps whatever width it had.
            if (order1timePercentage > 0 && order1timePercentage != Mathf.Infinity)
            {
                order1fillBar.rectTransform.localScale = new Vector3(order1timePercentage, 1, 1);
            }

            #endregion ORDER 1


            #region ORDER 2

            if (order2time > 0)
            {
                order2durationText.text = ConvertSecondsToUnits(order2time) + "";
            }

            // Same elapsed-fraction formula for slot 2. For example, 90 left of 120 gives 0.25,
            // which selects the orange fill.
            float order2timePercentage = 1 - (order2time / order2startTime);

            if (order2timePercentage >= 0.75f)
            {
                order2fillBar.sprite = greenFill;
            }
            else if (order2timePercentage >= 0.5f)
            {
                order2fillBar.sprite = yellowFill;
            }
            else if (order2timePercentage >= 0.25f)
            {
                order2fillBar.sprite = orangeFill;
            }
            else if (order2timePercentage > 0)
            {
                order2fillBar.sprite = redFill;
            }

            if (order2timePercentage > 0 && order2timePercentage != Mathf.Infinity)
            {
                order2fillBar.rectTransform.localScale = new Vector3(order2timePercentage, 1, 1);
            }

            #endregion ORDER 2


            #region ORDER 3

            if (order3time > 0)
            {
                order3durationText.text = ConvertSecondsToUnits(order3time) + "";
            }

            // Slot 3's fraction. For example, 10 left of 200 gives 0.95, a green bar almost full
            // width.
            float order3timePercentage = 1 - (order3time / order3startTime);

            if (order3timePercentage >= 0.75f)
            {
                order3fillBar.sprite = greenFill;
            }
            else if (order3timePercentage >= 0.5f)
            {
                order3fillBar.sprite = yellowFill;
            }
            else if (order3timePercentage >= 0.25f)
            {
                order3fillBar.sprite = orangeFill;
            }
            else if (order3timePercentage > 0)
            {
                order3fillBar.sprite = redFill;
            }

            if (order3timePercentage > 0 && order3timePercentage != Mathf.Infinity)
            {
                order3fillBar.rectTransform.localScale = new Vector3(order3timePercentage, 1, 1);
            }

            #endregion ORDER 3


            #region ORDER 4

            if (order4time > 0)
            {
                order4durationText.text = ConvertSecondsToUnits(order4time) + "";
            }

            // Slot 4's fraction. A claimed slot keeps time 0 with its old startTime, giving 1, a
            // full green bar.
            float order4timePercentage = 1 - (order4time / order4startTime);

            if (order4timePercentage >= 0.75f)
            {
                order4fillBar.sprite = greenFill;
            }
            else if (order4timePercentage >= 0.5f)
            {
                order4fillBar.sprite = yellowFill;
            }
            else if (order4timePercentage >= 0.25f)
            {
                order4fillBar.sprite = orangeFill;
            }
            else if (order4timePercentage > 0)
            {
                order4fillBar.sprite = redFill;
            }

            if (order4timePercentage > 0 && order4timePercentage != Mathf.Infinity)
            {
                order4fillBar.rectTransform.localScale = new Vector3(order4timePercentage, 1, 1);
            }

            #endregion ORDER 4


            #region ORDER 5

            if (order5time > 0)
            {
                order5durationText.text = ConvertSecondsToUnits(order5time) + "";
            }

            // Slot 5's fraction, with the same NaN and zero handling as slot 1.
            float order5timePercentage = 1 - (order5time / order5startTime);

            if (order5timePercentage >= 0.75f)
            {
                order5fillBar.sprite = greenFill;
            }
            else if (order5timePercentage >= 0.5f)
            {
                order5fillBar.sprite = yellowFill;
            }
            else if (order5timePercentage >= 0.25f)
            {
                order5fillBar.sprite = orangeFill;
            }
            else if (order5timePercentage > 0)
            {
                order5fillBar.sprite = redFill;
            }

            if (order5timePercentage > 0 && order5timePercentage != Mathf.Infinity)
            {
                order5fillBar.rectTransform.localScale = new Vector3(order5timePercentage, 1, 1);
            }

            #endregion ORDER 5


            #region ORDER 6

            if (order6time > 0)
            {
                order6durationText.text = ConvertSecondsToUnits(order6time) + "";
            }

            // Slot 6's fraction. For example, 150 left of 200 gives 0.25, which selects orange,
            // while 160 left gives 0.2, which selects red.
            float order6timePercentage = 1 - (order6time / order6startTime);

            if (order6timePercentage >= 0.75f)
            {
                order6fillBar.sprite = greenFill;
            }
            else if (order6timePercentage >= 0.5f)
            {
                order6fillBar.sprite = yellowFill;
            }
            else if (order6timePercentage >= 0.25f)
            {
                order6fillBar.sprite = orangeFill;
            }
            else if (order6timePercentage > 0)
            {
                order6fillBar.sprite = redFill;
            }

            if (order6timePercentage > 0 && order6timePercentage != Mathf.Infinity)
            {
                order6fillBar.rectTransform.localScale = new Vector3(order6timePercentage, 1, 1);
            }

            #endregion ORDER 6


            #region ORDER 7

            if (order7time > 0)
            {
                order7durationText.text = ConvertSecondsToUnits(order7time) + "";
            }

            // Slot 7's fraction, computed only while the tab is active, like the other six.
            float order7timePercentage = 1 - (order7time / order7startTime);

            if (order7timePercentage >= 0.75f)
            {
                order7fillBar.sprite = greenFill;
            }
            else if (order7timePercentage >= 0.5f)
            {
                order7fillBar.sprite = yellowFill;
            }
            else if (order7timePercentage >= 0.25f)
            {
                order7fillBar.sprite = orangeFill;
            }
            else if (order7timePercentage > 0)
            {
                order7fillBar.sprite = redFill;
            }

            if (order7timePercentage > 0 && order7timePercentage != Mathf.Infinity)
            {
                order7fillBar.rectTransform.localScale = new Vector3(order7timePercentage, 1, 1);
            }

            #endregion ORDER 7
        }
    }

    /// <summary>
    /// Turns each waiting slot whose wait count has run out into an offer (state 2) and rolls its
    /// contents. The state is set before the generator runs. This method neither saves nor redraws;
    /// HandleOrdersAfterCrush saves right after calling it.
    /// </summary>
    public void GenerateOrders()
    {
        // The check is <= 0 rather than == 0, so a count pushed below zero still produces an
        // offer. Locked, offered, running and done slots are skipped.
        if (order1state == 1 && order1waitCrushes <= 0)
        {
            order1state = 2;
            GenerateOrder1();
        }
        if (order2state == 1 && order2waitCrushes <= 0)
        {
            order2state = 2;
            GenerateOrder2();
        }
        if (order3state == 1 && order3waitCrushes <= 0)
        {
            order3state = 2;
            GenerateOrder3();
        }
        if (order4state == 1 && order4waitCrushes <= 0)
        {
            order4state = 2;
            GenerateOrder4();
        }
        if (order5state == 1 && order5waitCrushes <= 0)
        {
            order5state = 2;
            GenerateOrder5();
        }
        if (order6state == 1 && order6waitCrushes <= 0)
        {
            order6state = 2;
            GenerateOrder6();
        }
        if (order7state == 1 && order7waitCrushes <= 0)
        {
            order7state = 2;
            GenerateOrder7();
        }

    }

    /// <summary>
    /// Rolls slot 1's merch item, currency, cost, prize and duration, with two overrides. Below 500
    /// subscribers the currency is forced to money. The first order ever generated is fixed at cost
    /// 1, prize 5 and 20 seconds.
    /// </summary>
    public void GenerateOrder1()
    {
        // The merch item only picks the picture. It does not affect price or time.
        order1merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order1costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order1prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        // Makes the prize currency the same as the cost currency, so an order pays back in the
        // currency it charges.
        order1prizeIdentifier = order1costIdentifier;

        // Applied after the random currency pick, so slot 1 offers only money orders below 500
        // subscribers. The cost and prize below are then rolled as money.
        if (GameManager.subscribers < 500)
        {
            order1costIdentifier = "money";
            order1prizeIdentifier = "money";
        }

        // Order matters here. The prize multiplies the cost, and the duration depends on both, so
        // the cost must be rolled first.
        order1costAmount = RandomCost(order1costIdentifier);
        order1prizeAmount = RandomPrize(order1costAmount, order1costIdentifier);

        // Worked example: a money cost of 5 with multiplier 3 gives a prize of 15 and a duration
        // of 4 × 3 × 15 = 180 seconds.
        order1time = RandomDuration(order1costAmount, order1prizeAmount, order1costIdentifier);
        // Copied so Update has a fixed denominator for the fill-bar fraction while order1time
        // falls.
        order1startTime = order1time;


        // Overrides the roll above once. The FirstOrder key is written immediately, while the
        // order values reach PlayerPrefs with the next SaveMerchandise call.
        if (!PlayerPrefs.HasKey("FirstOrder"))
        {
            PlayerPrefs.SetInt("FirstOrder", 1);
            order1costIdentifier = "money";
            order1prizeIdentifier = "money";
            order1costAmount = 1;
            order1prizeAmount = 5;

            // The first order finishes in 20 seconds. startTime matches, so its bar fills from 0
            // to 1.
            order1time = 20;
            order1startTime = 20;
        }
    }

    /// <summary>
    /// Same roll as slot 1 without the subscriber and first-order overrides, so slot 2 can draw any
    /// entry of costIdentifiers once unlocked.
    /// </summary>
    public void GenerateOrder2()
    {
        order2merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order2costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order2prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order2prizeIdentifier = order2costIdentifier;

        // Cost first, then prize, then duration, because each roll feeds the next.
        order2costAmount = RandomCost(order2costIdentifier);
        order2prizeAmount = RandomPrize(order2costAmount, order2costIdentifier);

        order2time = RandomDuration(order2costAmount, order2prizeAmount, order2costIdentifier);
        order2startTime = order2time;
    }


    /// <summary>
    /// Slot 3's roll. It matches slot 2's and has no subscriber-based currency override.
    /// </summary>
    public void GenerateOrder3()
    {
        order3merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order3costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order3prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order3prizeIdentifier = order3costIdentifier;

        order3costAmount = RandomCost(order3costIdentifier);
        order3prizeAmount = RandomPrize(order3costAmount, order3costIdentifier);

        // For example, a diamond cost of 3 with multiplier 2 gives a prize of 6 and 15 × 2 × 6 =
        // 180 seconds.
        order3time = RandomDuration(order3costAmount, order3prizeAmount, order3costIdentifier);
        order3startTime = order3time;
    }

    /// <summary>
    /// Slot 4's roll. Cost ranges grow with GameManager.subscribers inside RandomCost, not with the
    /// slot number.
    /// </summary>
    public void GenerateOrder4()
    {
        order4merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order4costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order4prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order4prizeIdentifier = order4costIdentifier;

        order4costAmount = RandomCost(order4costIdentifier);
        order4prizeAmount = RandomPrize(order4costAmount, order4costIdentifier);

        order4time = RandomDuration(order4costAmount, order4prizeAmount, order4costIdentifier);
        order4startTime = order4time;
    }

    /// <summary>
    /// Slot 5's roll, with the same currency pick and matching prize currency as the other slots.
    /// </summary>
    public void GenerateOrder5()
    {
        order5merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order5costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order5prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order5prizeIdentifier = order5costIdentifier;

        order5costAmount = RandomCost(order5costIdentifier);
        order5prizeAmount = RandomPrize(order5costAmount, order5costIdentifier);

        order5time = RandomDuration(order5costAmount, order5prizeAmount, order5costIdentifier);
        order5startTime = order5time;
    }

    /// <summary>
    /// Slot 6's roll. Its duration reflects the GameManager.hasPurchasedRenvivo flag at roll time.
    /// </summary>
    public void GenerateOrder6()
    {
        order6merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order6costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order6prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order6prizeIdentifier = order6costIdentifier;

        order6costAmount = RandomCost(order6costIdentifier);
        order6prizeAmount = RandomPrize(order6costAmount, order6costIdentifier);

        order6time = RandomDuration(order6costAmount, order6prizeAmount, order6costIdentifier);
        order6startTime = order6time;
    }

    /// <summary>
    /// Slot 7's roll. Like every generator, it overwrites whatever a declined or claimed order left
    /// in the fields.
    /// </summary>
    public void GenerateOrder7()
    {
        order7merchandeItemIdentifier = merchandiseItemIdentifiers[UnityEngine.Random.Range(0, merchandiseItemIdentifiers.Count)];
        order7costIdentifier = costIdentifiers[UnityEngine.Random.Range(0, costIdentifiers.Count)];
        order7prizeIdentifier = costIdentifiers[UnityEngine.Random.Range(0, prizeIdentifiers.Count)];

        order7prizeIdentifier = order7costIdentifier;

        order7costAmount = RandomCost(order7costIdentifier);
        order7prizeAmount = RandomPrize(order7costAmount, order7costIdentifier);

        order7time = RandomDuration(order7costAmount, order7prizeAmount, order7costIdentifier);
        order7startTime = order7time;
    }



    /// <summary>
    /// Accepts slot 1's offer. If the player has enough of the cost currency, it deducts the cost,
    /// updates the on-screen total, saves the balance and sets state 3, which makes Update start
    /// the countdown rolled at generation. If funds are short it shows a message, and for diamonds
    /// it also offers an ad. In any other state it only saves and redraws.
    /// </summary>
    public void ConfirmOrder1()
    {
        if (order1state == 2) // Merch available
        {
            // At most one of the two currency checks can match. Any other currency leaves the
            // order untouched.
            if (order1costIdentifier == "money")
            {
                // The >= test allows spending the whole balance. For example, money 5 against cost
                // 5 leaves 0 and starts the order.
                if (GameManager.money >= order1costAmount)
                {
                    GameManager.money -= order1costAmount;
                    // Passing a negative amount makes the shared display routine show a decrease.
                    Collection.collectionInstance.AddMoneyVisually(-order1costAmount);
                    GameManager.gameInstance.SaveMoney();
                    // The hand is hidden as soon as the first order is paid, before its reward is
                    // claimed.
                    order1confirmHand.SetActive(false);

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    // The state changes only after the payment is fully applied.
                    order1state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order1costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order1costAmount)
                {
                    GameManager.diamonds -= order1costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order1costAmount);
                    GameManager.gameInstance.SaveMoney();
                    order1confirmHand.SetActive(false);

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order1state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    // Only the diamond path offers an ad when funds are short.
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        // Runs whether or not payment succeeded, so the animator always shows the current state.
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Same flow as ConfirmOrder1 for slot 2, without the hand.
    /// </summary>
    public void ConfirmOrder2()
    {
        if (order2state == 2) // Merch available
        {
            if (order2costIdentifier == "money")
            {
                if (GameManager.money >= order2costAmount)
                {
                    GameManager.money -= order2costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order2costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    // State 3 hands the timer over to Update's slot 2 countdown.
                    order2state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order2costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order2costAmount)
                {
                    GameManager.diamonds -= order2costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order2costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order2state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 3's confirm. A failed payment leaves it in state 2 so the player can try again.
    /// </summary>
    public void ConfirmOrder3()
    {
        if (order3state == 2) // Merch available
        {
            if (order3costIdentifier == "money")
            {
                if (GameManager.money >= order3costAmount)
                {
                    GameManager.money -= order3costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order3costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order3state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order3costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order3costAmount)
                {
                    GameManager.diamonds -= order3costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order3costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order3state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 4's confirm, charging order4costAmount in the order's currency.
    /// </summary>
    public void ConfirmOrder4()
    {
        if (order4state == 2) // Merch available
        {
            if (order4costIdentifier == "money")
            {
                if (GameManager.money >= order4costAmount)
                {
                    GameManager.money -= order4costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order4costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order4state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order4costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order4costAmount)
                {
                    GameManager.diamonds -= order4costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order4costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order4state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 5's confirm. The timer rolled at generation starts as soon as the state becomes 3.
    /// </summary>
    public void ConfirmOrder5()
    {
        if (order5state == 2) // Merch available
        {
            if (order5costIdentifier == "money")
            {
                if (GameManager.money >= order5costAmount)
                {
                    GameManager.money -= order5costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order5costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order5state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order5costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order5costAmount)
                {
                    GameManager.diamonds -= order5costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order5costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order5state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 6's confirm. Both currency paths save the balance through
    /// GameManager.gameInstance.SaveMoney.
    /// </summary>
    public void ConfirmOrder6()
    {
        if (order6state == 2) // Merch available
        {
            if (order6costIdentifier == "money")
            {
                if (GameManager.money >= order6costAmount)
                {
                    GameManager.money -= order6costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order6costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order6state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order6costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order6costAmount)
                {
                    GameManager.diamonds -= order6costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order6costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order6state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 7's confirm. It saves and redraws even when the state check fails.
    /// </summary>
    public void ConfirmOrder7()
    {
        if (order7state == 2) // Merch available
        {
            if (order7costIdentifier == "money")
            {
                if (GameManager.money >= order7costAmount)
                {
                    GameManager.money -= order7costAmount;
                    Collection.collectionInstance.AddMoneyVisually(-order7costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order7state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH MONEY");
                }
            }
            if (order7costIdentifier == "diamond")
            {
                if (GameManager.diamonds >= order7costAmount)
                {
                    GameManager.diamonds -= order7costAmount;
                    Collection.collectionInstance.AddDiamondsVisually(-order7costAmount);
                    GameManager.gameInstance.SaveMoney();

                    SoundManager.soundInstance.ConfirmOrderFunction();
                    order7state = 3;
                }
                else
                {
                    GameManager.gameInstance.ShowPopUpMessage("NOT ENOUGH DIAMONDS");
                    GameManager.gameInstance.OfferAdForDiamonds();
                }
            }
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }


    /// <summary>
    /// Rejects an offer. The slot returns to waiting with a fresh wait count, so another offer
    /// appears after that many crushes. The declined order's item, currencies, amounts and time
    /// stay in the fields until the next roll replaces them.
    /// </summary>
    public void DeclineOrder1()
    {
        if (order1state == 2) // Merch available
        {
            order1state = 1;
            // Rolled with the current subscriber count, for example 3 to 5 crushes between 10,000
            // and 99,999 subscribers.
            order1waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 2's decline. No currency is spent or returned, because payment happens only on confirm.
    /// </summary>
    public void DeclineOrder2()
    {
        if (order2state == 2) // Merch available
        {
            order2state = 1;
            order2waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 3's decline. It has no effect outside state 2 apart from the save and redraw.
    /// </summary>
    public void DeclineOrder3()
    {
        if (order3state == 2) // Merch available
        {
            order3state = 1;
            order3waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 4's decline, returning it to waiting with a new random count.
    /// </summary>
    public void DeclineOrder4()
    {
        if (order4state == 2) // Merch available
        {
            order4state = 1;
            order4waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 5's decline. The badge count is not refreshed here.
    /// </summary>
    public void DeclineOrder5()
    {
        if (order5state == 2) // Merch available
        {
            order5state = 1;
            order5waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 6's decline, with the same state guard as the others.
    /// </summary>
    public void DeclineOrder6()
    {
        if (order6state == 2) // Merch available
        {
            order6state = 1;
            order6waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }

    /// <summary>
    /// Slot 7's decline. The sound plays only when the state actually changes.
    /// </summary>
    public void DeclineOrder7()
    {
        if (order7state == 2) // Merch available
        {
            order7state = 1;
            order7waitCrushes = RandomWaitCrushes();

            SoundManager.soundInstance.DeclineOrderFunction();
        }
        SaveMerchandise();
        UpdateOrderVisuals();
    }


    /// <summary>
    /// Handles a tap on slot 1 by its state. Locked shows the unlock threshold, waiting shows
    /// crushes left, running shows remaining time, and done claims the reward. An offered order,
    /// state 2, does nothing here.
    /// </summary>
    public void ClickOrder1()
    {
        if (order1state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order1requirement + " SUBS");
        }
        // The singular wording covers 1 and also 0 or less.
        if (order1state == 1)
        {
            if (order1waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order1waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order1waitCrushes + " CRUSH TILL ORDER");
            }
        }
        if (order1state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order1time) + " REMAINING");
        }

        // Steps run in this order: reset the state, roll a new wait, pay out, save, redraw.
        // Because the state is reset before the payout, a second call in the same frame finds
        // state 1 and skips this branch.
        if (order1state == 4)
        {
            order1state = 1;
            order1waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order1prizeIdentifier, order1prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 2's tap handler. Its locked message shows the threshold of 500.
    /// </summary>
    public void ClickOrder2()
    {
        if (order2state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order2requirement + " SUBS");
        }
        if (order2state == 1)
        {
            if (order2waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order2waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order2waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order2state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order2time) + " REMAINING");
        }

        // Claims slot 2 in the currency it was charged, since the prize currency equals the cost
        // currency.
        if (order2state == 4)
        {
            order2state = 1;
            order2waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order2prizeIdentifier, order2prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 3's tap handler, which quotes the 5,000 threshold while locked.
    /// </summary>
    public void ClickOrder3()
    {
        if (order3state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order3requirement + " SUBS");
        }
        if (order3state == 1)
        {
            if (order3waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order3waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order3waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order3state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order3time) + " REMAINING");
        }

        if (order3state == 4)
        {
            order3state = 1;
            order3waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order3prizeIdentifier, order3prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 4's tap handler. The running message formats order4time, for example "2m 30s".
    /// </summary>
    public void ClickOrder4()
    {
        if (order4state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order4requirement + " SUBS");
        }
        if (order4state == 1)
        {
            if (order4waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order4waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order4waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order4state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order4time) + " REMAINING");
        }

        if (order4state == 4)
        {
            order4state = 1;
            order4waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order4prizeIdentifier, order4prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 5's tap handler, with the same state branches as slot 1.
    /// </summary>
    public void ClickOrder5()
    {
        if (order5state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order5requirement + " SUBS");
        }
        if (order5state == 1)
        {
            if (order5waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order5waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order5waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order5state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order5time) + " REMAINING");
        }

        if (order5state == 4)
        {
            order5state = 1;
            order5waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order5prizeIdentifier, order5prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 6's tap handler. A claim passes the saved prize currency and amount to
    /// ClaimMerchandiseReward.
    /// </summary>
    public void ClickOrder6()
    {
        if (order6state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order6requirement + " SUBS");
        }
        if (order6state == 1)
        {
            if (order6waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order6waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order6waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order6state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order6time) + " REMAINING");
        }

        if (order6state == 4)
        {
            order6state = 1;
            order6waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order6prizeIdentifier, order6prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }

    /// <summary>
    /// Slot 7's tap handler. It quotes 50000000 unformatted in the locked message.
    /// </summary>
    public void ClickOrder7()
    {
        if (order7state == 0)
        {
            GameManager.gameInstance.ShowPopUpMessage("UNLOCKED AT " + order7requirement + " SUBS");
        }
        if (order7state == 1)
        {
            if (order7waitCrushes > 1)
            {
                GameManager.gameInstance.ShowPopUpMessage(order7waitCrushes + " CRUSHES TILL ORDER");
            }
            else
            {
                GameManager.gameInstance.ShowPopUpMessage(order7waitCrushes + " CRUSH TILL ORDER");
            }
        }

        if (order7state == 3)
        {
            GameManager.gameInstance.ShowPopUpMessage(ConvertSecondsToUnits(order7time) + " REMAINING");
        }

        if (order7state == 4)
        {
            order7state = 1;
            order7waitCrushes = RandomWaitCrushes();

            ClaimMerchandiseReward(order7prizeIdentifier, order7prizeAmount);

            SaveMerchandise();

            UpdateOrderVisuals();
        }
    }



    /// <summary>
    /// Redraws all seven slots from the static fields: merch picture, animator state, currency
    /// icons, amounts, wait label and duration. Each image is sized to its sprite's texture in
    /// pixels. It finishes by writing the unlock thresholds and calling CheckMerchSlotAvailables;
    /// any state that call changes is drawn on the next redraw.
    /// </summary>
    public void UpdateOrderVisuals()
    {
        if (GameManager.hasPurchasedRenvivo)
        {
            foreach (GameObject i in additionalFills)
            {
                i.SetActive(true);
            }
        }

        // IndexOf maps the identifier to its position in the parallel sprite list. An identifier
        // missing from the list gives -1, and the lookup throws.
        order1merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order1merchandeItemIdentifier)];
        // Sizes the rect to the texture's pixel width and height. For example, a 128 × 96 texture
        // gives a 128 × 96 rect.
        order1merchItemImage.rectTransform.sizeDelta = new Vector2(order1merchItemImage.sprite.texture.width, order1merchItemImage.sprite.texture.height);

        // Passes the raw state, 0 to 4, as the integer parameter "State".
        order1animator.SetInteger("State", order1state);

        // These ifs are independent. For "empty" or any other value none of them matches, and the
        // images keep their current sprites.
        if (order1costIdentifier == "money")
        {
            order1costImage.sprite = moneySprite;
        }
        if (order1costIdentifier == "diamond")
        {
            order1costImage.sprite = diamondSprite;
        }
        if (order1prizeIdentifier == "money")
        {
            order1prizeImage.sprite = moneySprite;
        }
        if (order1prizeIdentifier == "diamond")
        {
            order1prizeImage.sprite = diamondSprite;
        }

        order1prizeText.text = order1prizeAmount + "";
        order1costText.text = order1costAmount + "";

        // Same singular and plural rule as the tap message: "CRUSHES" only above 1.
        if (order1waitCrushes > 1)
        {
            order1waitCrushesText.text = order1waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order1waitCrushesText.text = order1waitCrushes + " CRUSH TILL ORDER";
        }
        // Unlike Update, this writes the duration even at 0, giving "0s".
        order1durationText.text = ConvertSecondsToUnits(order1time) + "";

        // Sizing comes after the sprites are chosen, so each rect matches the icon just set.
        order1prizeImage.rectTransform.sizeDelta = new Vector2(order1prizeImage.sprite.texture.width, order1prizeImage.sprite.texture.height);
        order1costImage.rectTransform.sizeDelta = new Vector2(order1costImage.sprite.texture.width, order1costImage.sprite.texture.height);


        // Slot 2's redraw repeats slot 1's steps with slot 2's fields.
        order2merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order2merchandeItemIdentifier)];
        order2merchItemImage.rectTransform.sizeDelta = new Vector2(order2merchItemImage.sprite.texture.width, order2merchItemImage.sprite.texture.height);

        order2animator.SetInteger("State", order2state);

        if (order2costIdentifier == "money")
        {
            order2costImage.sprite = moneySprite;
        }
        if (order2costIdentifier == "diamond")
        {
            order2costImage.sprite = diamondSprite;
        }
        if (order2prizeIdentifier == "money")
        {
            order2prizeImage.sprite = moneySprite;
        }
        if (order2prizeIdentifier == "diamond")
        {
            order2prizeImage.sprite = diamondSprite;
        }

        order2prizeText.text = order2prizeAmount + "";
        order2costText.text = order2costAmount + "";

        if (order2waitCrushes > 1)
        {
            order2waitCrushesText.text = order2waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order2waitCrushesText.text = order2waitCrushes + " CRUSH TILL ORDER";
        }
        order2durationText.text = ConvertSecondsToUnits(order2time) + "";

        order2prizeImage.rectTransform.sizeDelta = new Vector2(order2prizeImage.sprite.texture.width, order2prizeImage.sprite.texture.height);
        order2costImage.rectTransform.sizeDelta = new Vector2(order2costImage.sprite.texture.width, order2costImage.sprite.texture.height);



        // Slot 3's redraw. Its merch identifier must exist in merchandiseItemIdentifiers.
        order3merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order3merchandeItemIdentifier)];
        order3merchItemImage.rectTransform.sizeDelta = new Vector2(order3merchItemImage.sprite.texture.width, order3merchItemImage.sprite.texture.height);

        order3animator.SetInteger("State", order3state);

        if (order3costIdentifier == "money")
        {
            order3costImage.sprite = moneySprite;
        }
        if (order3costIdentifier == "diamond")
        {
            order3costImage.sprite = diamondSprite;
        }
        if (order3prizeIdentifier == "money")
        {
            order3prizeImage.sprite = moneySprite;
        }
        if (order3prizeIdentifier == "diamond")
        {
            order3prizeImage.sprite = diamondSprite;
        }

        order3prizeText.text = order3prizeAmount + "";
        order3costText.text = order3costAmount + "";

        if (order3waitCrushes > 1)
        {
            order3waitCrushesText.text = order3waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order3waitCrushesText.text = order3waitCrushes + " CRUSH TILL ORDER";
        }
        order3durationText.text = ConvertSecondsToUnits(order3time) + "";

        order3prizeImage.rectTransform.sizeDelta = new Vector2(order3prizeImage.sprite.texture.width, order3prizeImage.sprite.texture.height);
        order3costImage.rectTransform.sizeDelta = new Vector2(order3costImage.sprite.texture.width, order3costImage.sprite.texture.height);



        // Slot 4's redraw, including the animator's "State" value.
        order4merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order4merchandeItemIdentifier)];
        order4merchItemImage.rectTransform.sizeDelta = new Vector2(order4merchItemImage.sprite.texture.width, order4merchItemImage.sprite.texture.height);

        order4animator.SetInteger("State", order4state);

        if (order4costIdentifier == "money")
        {
            order4costImage.sprite = moneySprite;
        }
        if (order4costIdentifier == "diamond")
        {
            order4costImage.sprite = diamondSprite;
        }
        if (order4prizeIdentifier == "money")
        {
            order4prizeImage.sprite = moneySprite;
        }
        if (order4prizeIdentifier == "diamond")
        {
            order4prizeImage.sprite = diamondSprite;
        }

        order4prizeText.text = order4prizeAmount + "";
        order4costText.text = order4costAmount + "";

        if (order4waitCrushes > 1)
        {
            order4waitCrushesText.text = order4waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order4waitCrushesText.text = order4waitCrushes + " CRUSH TILL ORDER";
        }
        order4durationText.text = ConvertSecondsToUnits(order4time) + "";

        order4prizeImage.rectTransform.sizeDelta = new Vector2(order4prizeImage.sprite.texture.width, order4prizeImage.sprite.texture.height);
        order4costImage.rectTransform.sizeDelta = new Vector2(order4costImage.sprite.texture.width, order4costImage.sprite.texture.height);



        // Slot 5's redraw. The wait label is written even for slots that are not waiting.
        order5merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order5merchandeItemIdentifier)];
        order5merchItemImage.rectTransform.sizeDelta = new Vector2(order5merchItemImage.sprite.texture.width, order5merchItemImage.sprite.texture.height);

        order5animator.SetInteger("State", order5state);

        if (order5costIdentifier == "money")
        {
            order5costImage.sprite = moneySprite;
        }
        if (order5costIdentifier == "diamond")
        {
            order5costImage.sprite = diamondSprite;
        }
        if (order5prizeIdentifier == "money")
        {
            order5prizeImage.sprite = moneySprite;
        }
        if (order5prizeIdentifier == "diamond")
        {
            order5prizeImage.sprite = diamondSprite;
        }

        order5prizeText.text = order5prizeAmount + "";
        order5costText.text = order5costAmount + "";

        if (order5waitCrushes > 1)
        {
            order5waitCrushesText.text = order5waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order5waitCrushesText.text = order5waitCrushes + " CRUSH TILL ORDER";
        }
        order5durationText.text = ConvertSecondsToUnits(order5time) + "";

        order5prizeImage.rectTransform.sizeDelta = new Vector2(order5prizeImage.sprite.texture.width, order5prizeImage.sprite.texture.height);
        order5costImage.rectTransform.sizeDelta = new Vector2(order5costImage.sprite.texture.width, order5costImage.sprite.texture.height);



        // Slot 6's redraw, resizing three images to their textures.
        order6merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order6merchandeItemIdentifier)];
        order6merchItemImage.rectTransform.sizeDelta = new Vector2(order6merchItemImage.sprite.texture.width, order6merchItemImage.sprite.texture.height);

        order6animator.SetInteger("State", order6state);

        if (order6costIdentifier == "money")
        {
            order6costImage.sprite = moneySprite;
        }
        if (order6costIdentifier == "diamond")
        {
            order6costImage.sprite = diamondSprite;
        }
        if (order6prizeIdentifier == "money")
        {
            order6prizeImage.sprite = moneySprite;
        }
        if (order6prizeIdentifier == "diamond")
        {
            order6prizeImage.sprite = diamondSprite;
        }

        order6prizeText.text = order6prizeAmount + "";
        order6costText.text = order6costAmount + "";

        if (order6waitCrushes > 1)
        {
            order6waitCrushesText.text = order6waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order6waitCrushesText.text = order6waitCrushes + " CRUSH TILL ORDER";
        }
        order6durationText.text = ConvertSecondsToUnits(order6time) + "";

        order6prizeImage.rectTransform.sizeDelta = new Vector2(order6prizeImage.sprite.texture.width, order6prizeImage.sprite.texture.height);
        order6costImage.rectTransform.sizeDelta = new Vector2(order6costImage.sprite.texture.width, order6costImage.sprite.texture.height);



        // Slot 7's redraw, the last slot before the thresholds are written.
        order7merchItemImage.sprite = merchandiseSprites[merchandiseItemIdentifiers.IndexOf(order7merchandeItemIdentifier)];
        order7merchItemImage.rectTransform.sizeDelta = new Vector2(order7merchItemImage.sprite.texture.width, order7merchItemImage.sprite.texture.height);

        order7animator.SetInteger("State", order7state);

        if (order7costIdentifier == "money")
        {
            order7costImage.sprite = moneySprite;
        }
        if (order7costIdentifier == "diamond")
        {
            order7costImage.sprite = diamondSprite;
        }
        if (order7prizeIdentifier == "money")
        {
            order7prizeImage.sprite = moneySprite;
        }
        if (order7prizeIdentifier == "diamond")
        {
            order7prizeImage.sprite = diamondSprite;
        }

        order7prizeText.text = order7prizeAmount + "";
        order7costText.text = order7costAmount + "";

        if (order7waitCrushes > 1)
        {
            order7waitCrushesText.text = order7waitCrushes + " CRUSHES TILL ORDER";
        }
        else
        {
            order7waitCrushesText.text = order7waitCrushes + " CRUSH TILL ORDER";
        }
        order7durationText.text = ConvertSecondsToUnits(order7time) + "";

        order7prizeImage.rectTransform.sizeDelta = new Vector2(order7prizeImage.sprite.texture.width, order7prizeImage.sprite.texture.height);
        order7costImage.rectTransform.sizeDelta = new Vector2(order7costImage.sprite.texture.width, order7costImage.sprite.texture.height);


        // Collection.grandsAndMillions formats each threshold. Slot 1's threshold is 0.
        order1requirementText.text = Collection.grandsAndMillions(order1requirement) + "";
        order2requirementText.text = Collection.grandsAndMillions(order2requirement) + "";
        order3requirementText.text = Collection.grandsAndMillions(order3requirement) + "";
        order4requirementText.text = Collection.grandsAndMillions(order4requirement) + "";
        order5requirementText.text = Collection.grandsAndMillions(order5requirement) + "";
        order6requirementText.text = Collection.grandsAndMillions(order6requirement) + "";
        order7requirementText.text = Collection.grandsAndMillions(order7requirement) + "";


        // Runs after the animators were set and is not followed by a save here. A slot it unlocks
        // shows as unlocked, and is stored, only on later calls.
        CheckMerchSlotAvailables();

    }

    /// <summary>
    /// Moves any locked slot to waiting once GameManager.subscribers reaches its threshold. It
    /// never re-locks a slot, does not save, and gives an unlocked slot no new wait count, so the
    /// slot keeps the one loaded or rolled earlier. Example: at 6,000 subscribers slots 1 to 3
    /// unlock and slots 4 to 7 stay at 0.
    /// </summary>
    public void CheckMerchSlotAvailables()
    {
        #region SUBS

        // With a threshold of 0, slot 1 passes this test as soon as the subscriber count is
        // non-negative.
        if (order1state == 0 && GameManager.subscribers >= order1requirement)
        {
            order1state = 1;
        }
        if (order2state == 0 && GameManager.subscribers >= order2requirement)
        {
            order2state = 1;
        }

        if (order3state == 0 && GameManager.subscribers >= order3requirement)
        {
            order3state = 1;
        }

        if (order4state == 0 && GameManager.subscribers >= order4requirement)
        {
            order4state = 1;
        }

        if (order5state == 0 && GameManager.subscribers >= order5requirement)
        {
            order5state = 1;
        }

        if (order6state == 0 && GameManager.subscribers >= order6requirement)
        {
            order6state = 1;
        }

        if (order7state == 0 && GameManager.subscribers >= order7requirement)
        {
            order7state = 1;
        }

        #endregion
    }

    /// <summary>
    /// Writes all nine fields of each slot to PlayerPrefs, 63 keys in all, under the names
    /// LoadMerchandiseSaves reads. Remaining time is stored only when some caller saves, so a
    /// reload resumes from the value at the last save.
    /// </summary>
    public void SaveMerchandise()
    {
        PlayerPrefs.SetInt("order1state", order1state);
        PlayerPrefs.SetInt("order1waitCrushes", order1waitCrushes);
        PlayerPrefs.SetFloat("order1time", order1time);
        PlayerPrefs.SetFloat("order1startTime", order1startTime);
        PlayerPrefs.SetInt("order1prizeAmount", order1prizeAmount);
        PlayerPrefs.SetString("order1prizeIdentifier", order1prizeIdentifier);
        PlayerPrefs.SetInt("order1costAmount", order1costAmount);
        PlayerPrefs.SetString("order1costIdentifier", order1costIdentifier);
        PlayerPrefs.SetString("order1merchandeItemIdentifier", order1merchandeItemIdentifier);

        PlayerPrefs.SetInt("order2state", order2state);
        PlayerPrefs.SetInt("order2waitCrushes", order2waitCrushes);
        PlayerPrefs.SetFloat("order2time", order2time);
        PlayerPrefs.SetFloat("order2startTime", order2startTime);
        PlayerPrefs.SetInt("order2prizeAmount", order2prizeAmount);
        PlayerPrefs.SetString("order2prizeIdentifier", order2prizeIdentifier);
        PlayerPrefs.SetInt("order2costAmount", order2costAmount);
        PlayerPrefs.SetString("order2costIdentifier", order2costIdentifier);
        PlayerPrefs.SetString("order2merchandeItemIdentifier", order2merchandeItemIdentifier);

        PlayerPrefs.SetInt("order3state", order3state);
        PlayerPrefs.SetInt("order3waitCrushes", order3waitCrushes);
        PlayerPrefs.SetFloat("order3time", order3time);
        PlayerPrefs.SetFloat("order3startTime", order3startTime);
        PlayerPrefs.SetInt("order3prizeAmount", order3prizeAmount);
        PlayerPrefs.SetString("order3prizeIdentifier", order3prizeIdentifier);
        PlayerPrefs.SetInt("order3costAmount", order3costAmount);
        PlayerPrefs.SetString("order3costIdentifier", order3costIdentifier);
        PlayerPrefs.SetString("order3merchandeItemIdentifier", order3merchandeItemIdentifier);

        PlayerPrefs.SetInt("order4state", order4state);
        PlayerPrefs.SetInt("order4waitCrushes", order4waitCrushes);
        PlayerPrefs.SetFloat("order4time", order4time);
        PlayerPrefs.SetFloat("order4startTime", order4startTime);
        PlayerPrefs.SetInt("order4prizeAmount", order4prizeAmount);
        PlayerPrefs.SetString("order4prizeIdentifier", order4prizeIdentifier);
        PlayerPrefs.SetInt("order4costAmount", order4costAmount);
        PlayerPrefs.SetString("order4costIdentifier", order4costIdentifier);
        PlayerPrefs.SetString("order4merchandeItemIdentifier", order4merchandeItemIdentifier);

        PlayerPrefs.SetInt("order5state", order5state);
        PlayerPrefs.SetInt("order5waitCrushes", order5waitCrushes);
        PlayerPrefs.SetFloat("order5time", order5time);
        PlayerPrefs.SetFloat("order5startTime", order5startTime);
        PlayerPrefs.SetInt("order5prizeAmount", order5prizeAmount);
        PlayerPrefs.SetString("order5prizeIdentifier", order5prizeIdentifier);
        PlayerPrefs.SetInt("order5costAmount", order5costAmount);
        PlayerPrefs.SetString("order5costIdentifier", order5costIdentifier);
        PlayerPrefs.SetString("order5merchandeItemIdentifier", order5merchandeItemIdentifier);

        PlayerPrefs.SetInt("order6state", order6state);
        PlayerPrefs.SetInt("order6waitCrushes", order6waitCrushes);
        PlayerPrefs.SetFloat("order6time", order6time);
        PlayerPrefs.SetFloat("order6startTime", order6startTime);
        PlayerPrefs.SetInt("order6prizeAmount", order6prizeAmount);
        PlayerPrefs.SetString("order6prizeIdentifier", order6prizeIdentifier);
        PlayerPrefs.SetInt("order6costAmount", order6costAmount);
        PlayerPrefs.SetString("order6costIdentifier", order6costIdentifier);
        PlayerPrefs.SetString("order6merchandeItemIdentifier", order6merchandeItemIdentifier);

        PlayerPrefs.SetInt("order7state", order7state);
        PlayerPrefs.SetInt("order7waitCrushes", order7waitCrushes);
        PlayerPrefs.SetFloat("order7time", order7time);
        PlayerPrefs.SetFloat("order7startTime", order7startTime);
        PlayerPrefs.SetInt("order7prizeAmount", order7prizeAmount);
        PlayerPrefs.SetString("order7prizeIdentifier", order7prizeIdentifier);
        PlayerPrefs.SetInt("order7costAmount", order7costAmount);
        PlayerPrefs.SetString("order7costIdentifier", order7costIdentifier);
        PlayerPrefs.SetString("order7merchandeItemIdentifier", order7merchandeItemIdentifier);
    }

    /// <summary>
    /// Pays out a finished order in the given currency, records the amount for data collection,
    /// updates the on-screen total and saves the balance. The first claim ever also saves
    /// CompletedFirstOrder, enables slot 1's decline button and hides the hand and extra locks.
    /// Each call, whatever the currency, adds one to the completed-orders count.
    /// </summary>
    public void ClaimMerchandiseReward(string identifier, int amount)
    {
        SoundManager.soundInstance.ClaimOrderFunction();

        // An identifier other than money or diamond pays nothing but still counts as a completed
        // order below.
        if (identifier == "money")
        {
            GameManager.money += amount;
            DataCollection.dataInstance.AddData(DataCollection.currencyMoneyFromMerchandise, amount, 0f);
            // Both currency paths pass 0 to the top-bar call.
            GameManager.gameInstance.ChangeTopBarItemsToSelectedState(0);

            Collection.collectionInstance.AddMoneyVisually(amount);
            GameManager.gameInstance.SaveMoney();
        }
        if (identifier == "diamond")
        {
            DataCollection.dataInstance.AddData(DataCollection.currencyDiamondsFromMerchandise, amount, 0f);

            GameManager.diamonds += amount;
            GameManager.gameInstance.ChangeTopBarItemsToSelectedState(0);

            Collection.collectionInstance.AddDiamondsVisually(amount);
            GameManager.gameInstance.SaveMoney();
        }

        // Only the first claim passes this check. The saved key makes later claims skip it, and
        // LoadMerchandiseSaves reads the same key to decide whether to restore the first-order
        // setup.
        if (!PlayerPrefs.HasKey("CompletedFirstOrder"))
        {
            PlayerPrefs.SetInt("CompletedFirstOrder", 1);
            order1declineButton.interactable = true;
            order1confirmHand.SetActive(false);

            foreach (GameObject i in additionalLocks)
            {
                i.SetActive(false);
            }
        }

        DataCollection.dataInstance.AddData(DataCollection.currencyOrdersCompleted, 1, 0f);
    }

    /// <summary>
    /// Rolls an order's price. For money, the range widens with subscriber count, and values of 5
    /// or more are rounded up to a multiple of 5. For diamonds, a fixed weighted table is used
    /// whatever the subscriber count. Any other identifier returns 2.
    /// </summary>
    private int RandomCost(string identifier)
    {
        int entry = 2;

        if (identifier == "money")
        {
            int temp = 1;

            // With int arguments, Random.Range excludes the upper bound. Under 100 subscribers the
            // result is 1 to 4; at 25,000,000 or more it is 12 to 49.
            if (GameManager.subscribers < 100)
            {
                temp = UnityEngine.Random.Range(1, 5);
            }
            else if (GameManager.subscribers < 1000)
            {
                temp = UnityEngine.Random.Range(2, 6);
            }
            else if (GameManager.subscribers < 5000)
            {
                temp = UnityEngine.Random.Range(3, 10);
            }
            else if (GameManager.subscribers < 25000)
            {
                temp = UnityEngine.Random.Range(4, 12);
            }
            else if (GameManager.subscribers < 100000)
            {
                temp = UnityEngine.Random.Range(5, 15);
            }
            else if (GameManager.subscribers < 500000)
            {
                temp = UnityEngine.Random.Range(6, 20);
            }
            else if (GameManager.subscribers < 1000000)
            {
                temp = UnityEngine.Random.Range(7, 22);
            }
            else if (GameManager.subscribers < 2500000)
            {
                temp = UnityEngine.Random.Range(8, 25);
            }
            else if (GameManager.subscribers < 5000000)
            {
                temp = UnityEngine.Random.Range(9, 30);
            }
            else if (GameManager.subscribers < 10000000)
            {
                temp = UnityEngine.Random.Range(10, 35);
            }
            else if (GameManager.subscribers < 25000000)
            {
                temp = UnityEngine.Random.Range(11, 40);
            }
            else
            {
                temp = UnityEngine.Random.Range(12, 50);
            }

            // Rounds up to the next multiple of 5: 7 becomes 8, then 9, then 10, and the loop
            // exits by pushing i past its limit. Resetting i to 0 on each step keeps the loop
            // running, and at most four steps are needed. Values below 5, such as 3, are kept.
            if (temp >= 5)
            {
                for (int i = 0; i < 100; i++)
                {
                    if (temp % 5 != 0)
                    {
                        temp += 1;
                        i = 0;
                    }
                    else
                    {
                        i = 200;
                    }
                }
            }

            entry = temp;
        }
        if (identifier == "diamond")
        {
            entry = 1;

            // Rolls 1 to 100 inclusive. The table gives 2 at 50%, 3 at 25%, 4 at 10%, 5 at 5%, 6
            // and 7 at 3% each, and 8 and 10 at 2% each. The ranges cover all 100 values, so the
            // initial 1 is never returned.
            int rand = UnityEngine.Random.Range(1, 101);

            if (rand >= 0 && rand <= 50)
            {
                entry = 2;
            }
            else if (rand >= 51 && rand <= 75)
            {
                entry = 3;
            }
            else if (rand >= 76 && rand <= 85)
            {
                entry = 4;
            }
            else if (rand >= 86 && rand <= 90)
            {
                entry = 5;
            }
            else if (rand >= 91 && rand <= 93)
            {
                entry = 6;
            }
            else if (rand >= 94 && rand <= 96)
            {
                entry = 7;
            }
            else if (rand >= 97 && rand <= 98)
            {
                entry = 8;
            }
            else if (rand >= 99 && rand <= 100)
            {
                entry = 10;
            }
        }

        return entry;
    }

    /// <summary>
    /// Multiplies the cost by a weighted random factor. For money the factor is 3 at 80%, 4 at 16%
    /// and 5 at 4%. For diamonds it is 2, 3 and 4 at the same odds. Example: a diamond cost of 3
    /// with a roll of 90 gives 3 × 3 = 9. Other identifiers keep multiplier 1 and return the cost.
    /// </summary>
    private int RandomPrize(int cost, string identifier)
    {
        int entry = cost;
        int multiplier = 1;

        // One roll serves both currencies. The ranges 1–80, 81–96 and 97–100 do not overlap, so
        // exactly one multiplier applies.
        int rand = UnityEngine.Random.Range(1, 101);

        if (identifier == "money")
        {
            if (rand >= 0 && rand <= 80)
            {
                multiplier = 3;
            }
            if (rand >= 81 && rand <= 96)
            {
                multiplier = 4;
            }
            if (rand >= 97 && rand <= 100)
            {
                multiplier = 5;
            }
        }
        if (identifier == "diamond")
        {
            #region 80-16-4

            // 80%  (1-80)   x2    
            // 16%  (81-96)  x3    
            // 4%   (97-100) x4  

            #endregion

            if (rand >= 0 && rand <= 80)
            {
                multiplier = 2;
            }
            if (rand >= 81 && rand <= 96)
            {
                multiplier = 3;
            }
            if (rand >= 97 && rand <= 100)
            {
                multiplier = 4;
            }
        }

        entry *= multiplier;

        return entry;
    }

    /// <summary>
    /// Despite the name, no randomness is used here. The time in seconds is derived from the
    /// prize-to-cost ratio and the prize, using 4 seconds per unit for money and 15 for diamonds.
    /// It is cut by a quarter when GameManager.hasPurchasedRenvivo is set.
    /// </summary>
    private float RandomDuration(int costAmount, int prizeAmount, string identifier)
    {
        float entry = 10f;

        float durationMultiplier = 2f;

        // Integer division happens before the float assignment, so the ratio is truncated. Since
        // prizes are built as cost × multiplier, it equals the multiplier exactly, for example 15
        // / 5 = 3. Every generated cost is at least 1, so the divisor is never 0.
        durationMultiplier = prizeAmount / costAmount;

        if (identifier == "money")
        {
            // Money: 4 × ratio × prize. Example: cost 5 and prize 15 give 4 × 3 × 15 = 180
            // seconds, "3m 0s".
            entry = 4 * durationMultiplier;

            entry *= prizeAmount;
        }
        if (identifier == "diamond")
        {
            // Diamond: 15 × ratio × prize. Example: cost 2 and prize 4 give 15 × 2 × 4 = 120
            // seconds; cost 10 and prize 40 give 15 × 4 × 40 = 2,400 seconds, "40m 0s".
            entry = 15 * durationMultiplier;

            entry *= prizeAmount;
        }

        // Applied after either currency, and to the default 10 seconds too. For example, 180
        // becomes 135.
        if (GameManager.hasPurchasedRenvivo)
        {
            entry *= 0.75f;
        }

        return entry;
    }

    /// <summary>
    /// Rolls how many crushes a waiting slot needs before its next offer. Random.Range excludes the
    /// upper bound, giving 2–3 under 100 subscribers, 2–4 under 1,000, 2–5 under 10,000, 3–5 under
    /// 100,000, 3–6 under 1,000,000 and 3–7 above. The initial 1 is always replaced.
    /// </summary>
    private int RandomWaitCrushes()
    {
        int entry = 1;

        if (GameManager.subscribers < 100)
        {
            entry = UnityEngine.Random.Range(2, 4);
        }
        else if (GameManager.subscribers < 1000)
        {
            entry = UnityEngine.Random.Range(2, 5);
        }
        else if (GameManager.subscribers < 10000)
        {
            entry = UnityEngine.Random.Range(2, 6);
        }
        else if (GameManager.subscribers < 100000)
        {
            entry = UnityEngine.Random.Range(3, 6);
        }
        else if (GameManager.subscribers < 1000000)
        {
            entry = UnityEngine.Random.Range(3, 7);
        }
        else
        {
            entry = UnityEngine.Random.Range(3, 8);
        }

        return entry;
    }

    /// <summary>
    /// Formats seconds as hours, minutes and seconds, leaving out zero hours or minutes and
    /// truncating fractions. Example: 3725.4 gives 1 h, 125.4 / 60 = 2 m and 5 s, so "1h 2m 5s".
    /// 3605 gives "1h 5s", and 0 gives "0s".
    /// </summary>
    public string ConvertSecondsToUnits(float entry)
    {
        string temp = "";

        int hours = (int)(entry / 3600);
        // The remainder after whole hours is divided into minutes, so 3725.4 leaves 125.4 and
        // gives 2.
        int minutes = (int)((entry % 3600) / 60);
        int seconds = (int)(entry % 60);

        if (hours > 0)
        {
            temp += hours + "h ";
        }

        if (minutes > 0)
        {
            temp += minutes + "m ";
        }

        // For non-negative input the seconds part is always written, so the string ends in "s"
        // even when hours and minutes are shown.
        if (seconds >= 0)
        {
            temp += seconds + "s";
        }

        return temp;
    }

    /// <summary>
    /// Counts one crush against each waiting slot, lets GenerateOrders turn any slot whose count
    /// has run out into an offer, then saves. Locked, offered, running and done slots keep their
    /// counts. It does not redraw or refresh badges, so new offers appear on the next
    /// UpdateOrderVisuals and HandleMerchandiseNotificationStuff calls.
    /// </summary>
    public void HandleOrdersAfterCrush()
    {
        if (order1state == 1)
        {
            order1waitCrushes -= 1;
        }
        if (order2state == 1)
        {
            order2waitCrushes -= 1;
        }
        if (order3state == 1)
        {
            order3waitCrushes -= 1;
        }
        if (order4state == 1)
        {
            order4waitCrushes -= 1;
        }
        if (order5state == 1)
        {
            order5waitCrushes -= 1;
        }
        if (order6state == 1)
        {
            order6waitCrushes -= 1;
        }
        if (order7state == 1)
        {
            order7waitCrushes -= 1;
        }

        // Must follow the decrements, so a count that reaches 0 on this crush produces its offer
        // now. Example: a count of 1 becomes 0 here, and the slot moves to state 2.
        GenerateOrders();

        // Saves both the new counts and any offers just rolled, including the first-order values
        // from GenerateOrder1.
        SaveMerchandise();
    }
}
