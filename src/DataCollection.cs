/*
 * Keeps the game's lifetime statistics in PlayerPrefs under fixed string keys, fills a statistics
 * screen from them, and sends Unity Analytics custom events. Counters change through AddData,
 * SetData and ResetData, thresholds are checked with CompareDataForRequestedString, and
 * HandleTrendRecords and HandleCommentRateRecord raise stored best streaks to the current streaks.
 * OpenStatisticsLoadAllData reads the same keys, plus a few live GameManager values, into the UI
 * Text fields. One scene instance registers itself as the static dataInstance in Awake. Ad events
 * depend on ChangeAdSource running before WatchedAnAdFromSource, because the event's parameter
 * name is the static adSource that the first call stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// MonoBehaviour that owns the PlayerPrefs key names, the statistics-screen Text references and the
/// analytics calls. Every counter lives in PlayerPrefs, so the values survive restarts. The only
/// in-memory state is the static adSource, the two static ints and dataInstance.
/// </summary>
public class DataCollection : MonoBehaviour
{
    /// <summary>
    /// Each string is a PlayerPrefs key, and writers and readers must use the same field. The
    /// fields are public static and not const or readonly, so assigning a new value moves every
    /// later read and write to another key, and values saved under the old key are no longer read.
    /// Keys must also stay distinct across all groups, because a shared key would make two counters
    /// overwrite each other.
    /// </summary>
    public static string overViewAllTimeViews  = "allViews";
    public static string overViewAllTimeLikes  = "allLikes";
    public static string overViewAllTimeDislikes = "aDislikes";

    /// <summary>
    /// Currency keys. They are read for the statistics screen and can be raised through AddData.
    /// Current money and diamonds are not stored here; the screen takes them from GameManager.
    /// </summary>
    public static string currencyTotalEarnedMoney = "totEarMon";
    public static string currencyTotalEarnedAdMoney = "totEarAdMon";
    public static string currencyTotalEarnedDiamonds = "totEarDia";
    public static string currencyMoneySpent = "monSpent";
    public static string currencyMoneyFromIngame = "monFromIng";
    public static string currencyMoneyFromMerchandise = "monFromMerch";

    public static string currencyDiamondsFromAds = "diaFromAds";
    public static string currencyFromCollaborations = "monFromCol";
    public static string currencyDiamondsSpent = "diaSpent";
    public static string currencyDiamondsFromIngame = "diaFromIng";
    public static string currencyDiamondsFromMerchandise = "diaFromMerch";
    public static string currencyOrdersCompleted = "compOrds";
    public static string currencyDiamondsPurchasedFromIapTotal = "totalIapDiamonds";

    /// <summary>
    /// Comment-rating keys. commentsCurrentStreak and commentsHighestStreak form a pair:
    /// HandleCommentRateRecord copies the current value into the highest one whenever the current
    /// value is larger.
    /// </summary>
    public static string commentsTotalComments = "totCom";
    public static string commentsSubsFromCommentRates = "subFromCom";
    public static string commentsHighestStreak = "recStreak";
    public static string commentsCurrentStreak = "curStreak";
    public static string commentsTotalRates = "totRates";
    public static string commentsTotalSuccessfulRates = "totSucRates";
    public static string commentsTotalFailedRates = "totFailRates";

    /// <summary>
    /// Item crush keys. Each InArow key holds a running streak that HandleTrendRecords compares
    /// with its matching InArowRecord key. The screen shows only the totals and the records, never
    /// the running streaks.
    /// </summary>
    public static string itemsUniqueCrushes = "uniCrushes";
    public static string itemsTotalCrushes = "totCrushes";
    public static string itemsSuccessfulCrushes = "sucCrushes";
    public static string itemsFailedCrushes = "failCrushes";
    public static string itemsUnfinishedCrushes = "unfCrushes";
    public static string itemsCollaborations = "totCollabs";
    public static string itemsTrendingCrushes = "trendCrushes";
    public static string itemsTrendingCrushesInArow = "trendCrushesInArow";
    public static string itemsTrendingCrushesInArowRecord = "recTrendCrushes";
    public static string itemsSingleTrendCrushes = "singTrends";
    public static string itemsDoubleTrendCrushes = "doublTrends";
    public static string itemsTripleTrendCrushes = "tripTrends";
    public static string itemsQuadTrendCrushes = "quadTrends";
    public static string itemsPentaTrendCrushes = "pentTrends";

    /// <summary>
    /// Per-category crush keys in groups of three: a total, a running streak and a best streak. The
    /// explosive record field carries a doubled word in its name. Refer to it by that exact name,
    /// because OpenStatisticsLoadAllData and HandleTrendRecords both use it.
    /// </summary>
    public static string itemsFoodCrushes = "foodCr";
    public static string itemsFoodCrushesInArow = "foodCrRow";
    public static string itemsFoodCrushesInArowRecord = "recFoodCr";
    public static string itemsExplosiveCrushes = "expCr";
    public static string itemsExplosiveCrushesInArow = "expCrRow";
    public static string itemsExplosiveCrushesCrushesInArowRecord = "recExpCr";
    public static string itemsHouseCrushes = "houCr";
    public static string itemsHouseCrushesInArow = "houCrRow";
    public static string itemsHouseCrushesInArowRecord = "recHouCr";
    public static string itemsToyCrushes = "toyCr";
    public static string itemsToyCrushesInArow = "toyCrRow";
    public static string itemsToyCrushesInArowRecord = "recToyCr";
    public static string itemsSportCrushes = "sportCr";
    public static string itemsSportCrushesInArow = "sportCrRow";
    public static string itemsSportCrushesInArowRecord = "recSportCr";
    public static string itemsClothingCrushes = "clothCr";
    public static string itemsClothingCrushesInArow = "clothCrRow";
    public static string itemsClothingCrushesInArowRecord = "recClothCr";
    public static string itemsElectronicsCrushes = "elecCr";
    public static string itemsElectronicsCrushesInArow = "elecCrRow";
    public static string itemsElectronicsCrushesInArowRecord = "recElecCr";

    /// <summary>
    /// Trending per-category keys, in the same total, streak and record triples as the plain
    /// categories above. The screen and HandleTrendRecords cover the same seven categories.
    /// </summary>
    public static string itemsTrendingFoodCrushes = "foodTrCr";
    public static string itemsTrendingFoodCrushesInArow = "foodTrCrRow";
    public static string itemsTrendingFoodCrushesInArowRecord = "foodTrCrRowRec";
    public static string itemsTrendingToyCrushes = "toyTrCr";
    public static string itemsTrendingToyCrushesInArow = "toyTrCrRow";
    public static string itemsTrendingToyCrushesInArowRecord = "toyTrCrRowRew";
    public static string itemsTrendingExplosivesCrushes = "expTrCr";
    public static string itemsTrendingExplosivesCrushesInArow = "expTrCrRow";
    public static string itemsTrendingExplosivesCrushesInArowRecord = "expTrCrRowRec";
    public static string itemsTrendingSportCrushes = "sportTrCr";
    public static string itemsTrendingSportCrushesInArow = "sportTrCrRow";
    public static string itemsTrendingSportCrushesInArowRecord = "sportTrCrRowRec";
    public static string itemsTrendingHouseCrushes = "houseTrCr";
    public static string itemsTrendingHouseCrushesInArow = "houseTrCrRow";
    public static string itemsTrendingHouseCrushesInArowRecord = "houseTrCrRowRec";
    public static string itemsTrendingElectronicsCrushes = "elecTrCr";
    public static string itemsTrendingElectronicsCrushesInArow = "elecTrCrRow";
    public static string itemsTrendingElectronicsCrushesInArowRecord = "elecTrCrRowRec";
    public static string itemsTrendingClothingCrushes = "cloTrCr";
    public static string itemsTrendingClothingCrushesInArow = "cloTrCrRow";
    public static string itemsTrendingClothingCrushesInArowRecord = "cloTrCrRowRec";

    /// <summary>
    /// Extras keys for repairs, freezes, rerolls, reactions, repair clicks, slow motion and chests.
    /// The four chest reward keys also decide whether their rows are visible on the statistics
    /// screen.
    /// </summary>
    public static string extrasRepairsUsed = "repairUsed";
    public static string extrasRepairsBought = "repairBou";
    public static string extrasRepairsMidGame = "repairMidG";
    public static string extrasDiamondPopUpsCollected = "diaPicked";
    public static string extrasFreezesUsed = "freezUsed";
    public static string extrasFreezesBought = "freezBou";
    public static string extrasFreezesMidGame = "freezMidG";
    public static string extrasBombs = "bombMidG";
    public static string extrasSubsFromReactions = "subsFromReac";
    public static string extrasReactions = "totReact";
    public static string extrasStartReactions = "totStartReact";
    public static string extrasSubsFromStartReactions = "subsFromStartReac";
    public static string extrasRerollUsed = "rerollUsed";
    public static string extrasSuperRerollUsed = "supRerollUsed";
    public static string extrasMailRerollUsed = "mailRerollUsed";
    public static string extrasRepairClicks = "repClicks";
    public static string extrasTableRepairClicks = "tabRepCl";
    public static string extrasFrameRepairClicks = "fraRepCl";
    public static string extrasGearRepairClicks = "geaRepCl";
    public static string extrasPumpRepairClicks = "pumRepCl";
    public static string extrasCrusherRepairClicks = "cruRepCl";
    public static string extrasSlowmotionCrushes = "slowMoCrushes";
    public static string extrasSubsFromSlowmotion = "SlowMoSubs";
    public static string extrasChestOpened = "chestOpnd";
    public static string extrasMoneyFromChest = "chestMoney";
    public static string extrasDiaFromChest = "chestDiam";
    public static string extrasRepairsFromChest = "chestRepa";
    public static string extrasFreezesFromChest = "chestFreez";

    /// <summary>
    /// UI Text targets, assigned in the Inspector. OpenStatisticsLoadAllData writes to every one of
    /// them without a null check, so any field left unassigned throws a NullReferenceException
    /// partway through the refresh, and the remaining fields are not updated.
    /// </summary>
    public Text overViewAllTimeViewsText;
    public Text overViewSubsText;
    public Text overViewCurrentMoneyText;
    public Text overViewCurrentDiamondsText;
    public Text overViewAllTimeLikesText;
    public Text overViewAllTimeDislikesText;

    public Text currencyCurrentMoneyText;
    public Text currencyTotalEarnedMoneyText;
    public Text currencyTotalEarnedAdMoneyText;
    public Text currencyTotalEarnedDiamondsText;
    public Text currencyMoneySpentText;
    public Text currencyMoneyFromIngameText;
    public Text currencyDiamondsFromAdsText;
    public Text currencyFromCollaborationsText;
    public Text currencyCurrentDiamondsText;
    public Text currencyDiamondsSpentText;
    public Text currencyDiamondsFromIngameText;

    public Text commentsTotalCommentsText;
    public Text commentsSubsFromCommentRatesText;
    public Text commentsHighestStreakText;
    public Text commentsCurrentStreakText;
    public Text commentsTotalRatesText;
    public Text commentsTotalSuccessfulRatesText;
    public Text commentsTotalFailedRatesText;

    public Text itemsUniqueCrushesText;
    public Text itemsTotalCrushesText;
    public Text itemsSuccessfulCrushesText;
    public Text itemsFailedCrushesText;
    public Text itemsUnfinishedCrushesText;
    public Text itemsCollaborationsText;
    public Text itemsMostCrushedItemText;
    public Text itemsTrendingCrushesText;
    public Text itemsTrendingCrushesInArowRecordText;
    public Text itemsSingleTrendCrushesText;
    public Text itemsDoubleTrendCrushesText;
    public Text itemsTripleTrendCrushesText;
    public Text itemsQuadTrendCrushesText;
    public Text itemsPentaTrendCrushesText;

    public Text itemsFoodCrushesText;
    public Text itemsFoodCrushesInArowRecordText;
    public Text itemsExplosiveCrushesText;
    public Text itemsExplosiveCrushesCrushesInArowRecordText;
    public Text itemsHouseCrushesText;
    public Text itemsHouseCrushesInArowRecordText;
    public Text itemsToyCrushesText;
    public Text itemsToyCrushesInArowRecordText;
    public Text itemsSportCrushesText;
    public Text itemsSportCrushesInArowRecordText;
    public Text itemsClothingCrushesText;
    public Text itemsClothingCrushesInArowRecordText;
    public Text itemsElectronicsCrushesText;
    public Text itemsElectronicsCrushesInArowRecordText;

    public Text itemsTrendingFoodCrushesText;
    public Text itemsTrendingFoodCrushesInArowRecordText;
    public Text itemsTrendingToyCrushesText;
    public Text itemsTrendingToyCrushesInArowRecordText;
    public Text itemsTrendingExplosivesCrushesText;
    public Text itemsTrendingExplosivesCrushesInArowRecordText;
    public Text itemsTrendingSportCrushesText;
    public Text itemsTrendingSportCrushesInArowRecordText;
    public Text itemsTrendingHouseCrushesText;
    public Text itemsTrendingHouseCrushesInArowRecordText;
    public Text itemsTrendingElectronicsCrushesText;
    public Text itemsTrendingElectronicsCrushesInArowRecordText;
    public Text itemsTrendingClothingCrushesText;
    public Text itemsTrendingClothingCrushesInArowRecordText;

    public Text extrasRepairsUsedText;
    public Text extrasRepairsBoughtText;
    public Text extrasRepairsMidGameText;
    public Text extrasDiamondPopUpsCollectedText;
    public Text extrasFreezesUsedText;
    public Text extrasFreezesBoughtText;
    public Text extrasFreezesMidGameText;
    public Text extrasBombsText;
    public Text extrasSubsFromReactionsText;
    public Text extrasReactionsText;
    public Text extrasStartReactionsText;
    public Text extrasSubsFromStartReactionsText;
    public Text extrasRerollUsedText;
    public Text extrasSuperRerollUsedText;
    public Text extrasMailRerollUsedText;
    public Text extrasRepairClicksText;
    public Text extrasTableRepairClicksText;
    public Text extrasFrameRepairClicksText;
    public Text extrasGearRepairClicksText;
    public Text extrasPumpRepairClicksText;
    public Text extrasCrusherRepairClicksText;
    public Text extrasSlowmotionCrushesText;
    public Text extrasSubsFromSlowMotionText;
    public Text extrasChestOpenedText;
    public Text extrasMoneyFromChestText;
    public Text extrasDiaFromChestText;
    public Text extrasRepairsFromChestText;
    public Text extrasFreezesFromChestText;
    /// <summary>
    /// Last ad source chosen by ChangeAdSource. Because it is static, it is shared by all instances
    /// and keeps its value after WatchedAnAdFromSource sends it. A second ad watched without a new
    /// ChangeAdSource call is reported under the same source.
    /// </summary>
    public static string adSource;

    /// <summary>
    /// Bar whose x scale shows the share of likes. OpenStatisticsLoadAllData sets it only when at
    /// least one like or dislike is stored.
    /// </summary>
    public Image statisticsLikeBar;

    /// <summary>
    /// Static counters shared by every instance. Like all int fields, they start at 0.
    /// </summary>
    public static int amountOfUnfinishedCrushes;
    public static int amountOfNonTrendingCrushesInArow;


    /// <summary>
    /// Static access point to the scene instance. It stays null until an Awake has run. If several
    /// instances exist, the one whose Awake ran last is kept.
    /// </summary>
    public static DataCollection dataInstance;

    /// <summary>
    /// Registers this component as dataInstance. Code that reaches the class through dataInstance
    /// in its own Awake may run before this one and find null.
    /// </summary>
    void Awake()
    {
        dataInstance = this;
    }

    /// <summary>
    /// Sends a "Crushes" custom event carrying a single count of 1. Totals come from summing events
    /// in analytics, not from a stored counter.
    /// </summary>
    public void CustomCrushEvent()
    {
        Analytics.CustomEvent("Crushes", new Dictionary<string, object>
              {
                  { "Crushes", 1 }
              });
    }


    /// <summary>
    /// Stores the ad source. While GameManager.gameOn is true, the stored name gets an "Ingame"
    /// prefix, so in-game and menu ads are reported apart. For example, "Shop" becomes "IngameShop"
    /// during play and stays "Shop" otherwise.
    /// </summary>
    public void ChangeAdSource(string source)
    {
        adSource = source;
        if (GameManager.gameOn)
        {
            // The prefix goes in front of the value just stored, so the caller's string is always
            // the end of the event name.
            adSource = "Ingame" + adSource;
        }
    }

    /// <summary>
    /// Reports a rewarded ad under the current adSource as the parameter name, with a value of 1.
    /// It must follow ChangeAdSource for the source to be meaningful.
    /// </summary>
    public void WatchedAnAdFromSource()
    {
        // Before any ChangeAdSource call, adSource is null, and a null key would make the
        // Dictionary initializer throw. This check skips the event in that case instead.
        if (adSource != null)
        {
            Analytics.CustomEvent("RewardedAdvert", new Dictionary<string, object>
              {
                  { adSource, 1 }
              });
        }
        
    }

    /// <summary>
    /// Reports that a particular screen was opened, as a custom event with an Opened count of 1.
    /// </summary>
    public void AddOpenVellemexScreenAnalytic()
    {
        Analytics.CustomEvent("VellemexScreen", new Dictionary<string, object>
              {
                  { "Opened", 1 }
              });
    }

    /// <summary>
    /// Reports a page visit as a custom event with a Visit count of 1.
    /// </summary>
    public void AddVellemexPageVisit()
    {
        Analytics.CustomEvent("VellemexVisit", new Dictionary<string, object>
              {
                  { "Visit", 1 }
              });
    }

    /// <summary>
    /// Reports a download as a custom event with a Download count of 1.
    /// </summary>
    public void AddDtsDownloadAnalytic()
    {
        Analytics.CustomEvent("DtsDownload", new Dictionary<string, object>
              {
                  { "Download", 1 }
              });
    }

    /// <summary>
    /// Counts one comment rating of any outcome. It pairs with AddCorrectRateAnalytic and
    /// AddWrongRateAnalytic, which report the outcome of each rating separately.
    /// </summary>
    public void AddTotalRateAnalytic()
    {
        Analytics.CustomEvent("CommentRateTotal", new Dictionary<string, object>
              {
                  { "Total", 1 }
              });
    }

    /// <summary>
    /// Counts one correct comment rating as its own event, apart from the total.
    /// </summary>
    public void AddCorrectRateAnalytic()
    {
        Analytics.CustomEvent("CommentRateCorrect", new Dictionary<string, object>
              {
                  { "Correct", 1 }
              });
    }

    /// <summary>
    /// Counts one wrong comment rating as its own event, apart from the total.
    /// </summary>
    public void AddWrongRateAnalytic()
    {
        Analytics.CustomEvent("CommentRateWrong", new Dictionary<string, object>
              {
                  { "Wrong", 1 }
              });
    }

    /// <summary>
    /// Records that the player rated the game.
    /// </summary>
    public void AddRatedGameAnalytic()
    {
        Analytics.CustomEvent("RatedGame", new Dictionary<string, object>
              {
                  { "Rate", 1 }
              });
    }

    /// <summary>
    /// Records that the player was asked to rate the game. Together with AddRatedGameAnalytic, it
    /// lets asks and ratings be compared.
    /// </summary>
    public void AddAskedRate()
    {
        Analytics.CustomEvent("AskedRate", new Dictionary<string, object>
              {
                  { "Asked", 1 }
              });
    }



    /// <summary>
    /// Refreshes the whole statistics screen in one pass. Most values are read from PlayerPrefs,
    /// where GetInt returns 0 for any key that was never written, so a fresh install shows zeros
    /// rather than failing. Each number goes through Collection.grandsAndMillions, and the +
    /// string.Empty concatenation produces a string whatever that call returns. The method reads
    /// only and never writes PlayerPrefs, so it can be called each time the screen opens.
    /// </summary>
    public void OpenStatisticsLoadAllData()
    {
        //Overview
        overViewAllTimeViewsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(overViewAllTimeViews))  + string.Empty;
        // Subscribers, money and diamonds come from GameManager statics, not PlayerPrefs, so they
        // show the live session values. Money and diamonds are also written again in the currency
        // section below.
        overViewSubsText.text = Collection.grandsAndMillions(GameManager.subscribers)  + string.Empty;
        overViewCurrentMoneyText.text = Collection.grandsAndMillions(GameManager.money)   + string.Empty;
        overViewCurrentDiamondsText.text = Collection.grandsAndMillions(GameManager.diamonds)  + string.Empty;
        overViewAllTimeLikesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(overViewAllTimeLikes))  + string.Empty;
        overViewAllTimeDislikesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(overViewAllTimeDislikes))  + string.Empty;
        //Currency
        currencyCurrentMoneyText.text = Collection.grandsAndMillions(GameManager.money) + string.Empty;
        // The current money line just above reads GameManager.money, while the spent and earned
        // lines below read stored totals.
        currencyMoneySpentText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyMoneySpent)) + string.Empty;
        currencyMoneyFromIngameText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyMoneyFromIngame)) + string.Empty;
        currencyDiamondsFromAdsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyDiamondsFromAds)) + string.Empty;
        currencyFromCollaborationsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyFromCollaborations)) + string.Empty;
        currencyCurrentDiamondsText.text = Collection.grandsAndMillions(GameManager.diamonds) + string.Empty;
        currencyDiamondsSpentText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyDiamondsSpent)) + string.Empty; 
        currencyDiamondsFromIngameText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyDiamondsFromIngame)) + string.Empty;
        currencyTotalEarnedAdMoneyText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyTotalEarnedAdMoney)) + string.Empty;
        currencyTotalEarnedMoneyText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyTotalEarnedMoney)) + string.Empty;
        currencyTotalEarnedDiamondsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(currencyTotalEarnedDiamonds)) + string.Empty;

        //Comment Rates
        commentsTotalCommentsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsTotalComments)) + string.Empty;
        commentsSubsFromCommentRatesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsSubsFromCommentRates)) + string.Empty;
        commentsHighestStreakText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsHighestStreak)) + string.Empty;
        commentsCurrentStreakText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsCurrentStreak)) + string.Empty;
        commentsTotalRatesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsTotalRates)) + string.Empty;
        commentsTotalSuccessfulRatesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsTotalSuccessfulRates)) + string.Empty;
        commentsTotalFailedRatesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(commentsTotalFailedRates)) + string.Empty;
        // Divides only when the sum is positive. With 0 likes and 0 dislikes the float division
        // would give NaN, so the bar's previous scale is left unchanged instead.
        if (PlayerPrefs.GetInt(overViewAllTimeLikes) > 0 || PlayerPrefs.GetInt(overViewAllTimeDislikes) > 0)
        {
            // The float cast on the denominator forces float division; in integers, 30 / 40 would
            // give 0. For example, 30 likes and 10 dislikes give an x scale of 30 / 40 = 0.75,
            // while y and z stay 1.
            statisticsLikeBar.rectTransform.localScale = new Vector3(PlayerPrefs.GetInt(overViewAllTimeLikes)/((float)PlayerPrefs.GetInt(overViewAllTimeLikes) + PlayerPrefs.GetInt(overViewAllTimeDislikes)), 1, 1);
        }

        //Items
        itemsUniqueCrushesText.text = Collection.grandsAndMillions(GameManager.amountOfCrushedItemsTotalIndependent) + string.Empty;
        // The unique count on the line above comes from
        // GameManager.amountOfCrushedItemsTotalIndependent, not from the itemsUniqueCrushes key.
        // The totals from here on come from PlayerPrefs.
        itemsTotalCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTotalCrushes)) + string.Empty;
        itemsSuccessfulCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsSuccessfulCrushes)) + string.Empty;
        itemsFailedCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsFailedCrushes)) + string.Empty;
        itemsUnfinishedCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsUnfinishedCrushes)) + string.Empty;
        itemsCollaborationsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsCollaborations)) + string.Empty;
        // The most crushed item is cleared and nothing else is written to it here.
        itemsMostCrushedItemText.text = string.Empty;
        itemsTrendingCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingCrushes)) + string.Empty;
        itemsTrendingCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingCrushesInArowRecord)) + string.Empty;
        itemsSingleTrendCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsSingleTrendCrushes)) + string.Empty;
        itemsDoubleTrendCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsDoubleTrendCrushes)) + string.Empty;
        itemsTripleTrendCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTripleTrendCrushes)) + string.Empty;
        itemsQuadTrendCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsQuadTrendCrushes)) + string.Empty;
        itemsPentaTrendCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsPentaTrendCrushes)) + string.Empty;

        // For each category, the total and the stored best streak are shown. Records are only as
        // current as the last HandleTrendRecords call.
        itemsFoodCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsFoodCrushes)) + string.Empty;
        itemsFoodCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsFoodCrushesInArowRecord)) + string.Empty;
        itemsExplosiveCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsExplosiveCrushes)) + string.Empty;
        itemsExplosiveCrushesCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsExplosiveCrushesCrushesInArowRecord)) + string.Empty;
        itemsHouseCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsHouseCrushes)) + string.Empty;
        itemsHouseCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsHouseCrushesInArowRecord)) + string.Empty;
        itemsToyCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsToyCrushes)) + string.Empty;
        itemsToyCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsToyCrushesInArowRecord)) + string.Empty;
        itemsSportCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsSportCrushes)) + string.Empty;
        itemsSportCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsSportCrushesInArowRecord)) + string.Empty;
        itemsClothingCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsClothingCrushes)) + string.Empty;
        itemsClothingCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsClothingCrushesInArowRecord)) + string.Empty;
        itemsElectronicsCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsElectronicsCrushes)) + string.Empty;
        itemsElectronicsCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsElectronicsCrushesInArowRecord)) + string.Empty;

        // Trending categories, written in an order different from the field declarations. Each
        // Text still pairs with the key of the same name.
        itemsTrendingFoodCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingFoodCrushes)) + string.Empty;
        itemsTrendingFoodCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingFoodCrushesInArowRecord)) + string.Empty;
        itemsTrendingToyCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingToyCrushes)) + string.Empty;
        itemsTrendingToyCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingToyCrushesInArowRecord)) + string.Empty;
        itemsTrendingExplosivesCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingExplosivesCrushes)) + string.Empty;
        itemsTrendingExplosivesCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingExplosivesCrushesInArowRecord)) + string.Empty;
        itemsTrendingHouseCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingHouseCrushes)) + string.Empty;
        itemsTrendingHouseCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingHouseCrushesInArowRecord)) + string.Empty;
        itemsTrendingSportCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingSportCrushes)) + string.Empty;
        itemsTrendingSportCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingSportCrushesInArowRecord)) + string.Empty;
        itemsTrendingClothingCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingClothingCrushes)) + string.Empty;
        itemsTrendingClothingCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingClothingCrushesInArowRecord)) + string.Empty;
        itemsTrendingElectronicsCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingElectronicsCrushes)) + string.Empty;
        itemsTrendingElectronicsCrushesInArowRecordText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(itemsTrendingElectronicsCrushesInArowRecord)) + string.Empty;

        //Extras
        extrasRepairsUsedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRepairsUsed)) + string.Empty;
        // The extras section uses one Text per key. Its first line, for repairs used, sits just
        // above under the section marker.
        extrasRepairsBoughtText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRepairsBought)) + string.Empty;
        extrasRepairsMidGameText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRepairsMidGame)) + string.Empty;
        extrasDiamondPopUpsCollectedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasDiamondPopUpsCollected)) + string.Empty;
        extrasFreezesUsedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasFreezesUsed)) + string.Empty;
        extrasFreezesBoughtText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasFreezesBought)) + string.Empty;
        extrasFreezesMidGameText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasFreezesMidGame)) + string.Empty;
        extrasBombsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasBombs)) + string.Empty;
        extrasSubsFromReactionsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasSubsFromReactions)) + string.Empty;
        extrasReactionsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasReactions)) + string.Empty;
        extrasStartReactionsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasStartReactions)) + string.Empty;
        extrasSubsFromStartReactionsText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasSubsFromStartReactions)) + string.Empty;
        extrasRerollUsedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRerollUsed)) + string.Empty;
        extrasSuperRerollUsedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasSuperRerollUsed)) + string.Empty;
        extrasMailRerollUsedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasMailRerollUsed)) + string.Empty;
        extrasRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRepairClicks)) + string.Empty;
        extrasTableRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasTableRepairClicks)) + string.Empty;
        extrasFrameRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasFrameRepairClicks)) + string.Empty;
        extrasGearRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasGearRepairClicks)) + string.Empty;
        extrasPumpRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasPumpRepairClicks)) + string.Empty;
        extrasCrusherRepairClicksText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasCrusherRepairClicks)) + string.Empty;
        extrasSlowmotionCrushesText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasSlowmotionCrushes)) + string.Empty;
        extrasSubsFromSlowMotionText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasSubsFromSlowmotion)) + string.Empty;
        extrasChestOpenedText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasChestOpened)) + string.Empty;
        extrasMoneyFromChestText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasMoneyFromChest)) + string.Empty;
        extrasDiaFromChestText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasDiaFromChest)) + string.Empty;
        extrasRepairsFromChestText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasRepairsFromChest)) + string.Empty;
        extrasFreezesFromChestText.text = Collection.grandsAndMillions(PlayerPrefs.GetInt(extrasFreezesFromChest)) + string.Empty;
        // A chest row is shown only once its counter is above 0. The whole parent object is
        // toggled, so the Text component must sit directly under the row object it should hide. A
        // counter of 0 or a missing key hides the row.
        if (PlayerPrefs.GetInt(extrasMoneyFromChest) > 0)
        {
            extrasMoneyFromChestText.transform.parent.gameObject.SetActive(true);
        } else
        {
            extrasMoneyFromChestText.transform.parent.gameObject.SetActive(false);
        }
        // Same visibility rule for diamonds from chests.
        if (PlayerPrefs.GetInt(extrasDiaFromChest) > 0)
        {
            extrasDiaFromChestText.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            extrasDiaFromChestText.transform.parent.gameObject.SetActive(false);
        }
        // Same visibility rule for repairs from chests.
        if (PlayerPrefs.GetInt(extrasRepairsFromChest) > 0)
        {
            extrasRepairsFromChestText.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            extrasRepairsFromChestText.transform.parent.gameObject.SetActive(false);
        }
        // Same visibility rule for freezes from chests.
        if (PlayerPrefs.GetInt(extrasFreezesFromChest) > 0)
        {
            extrasFreezesFromChestText.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            extrasFreezesFromChestText.transform.parent.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Tells whether a stored value reaches a required amount. Pass the requirement in
    /// amountInteger to test an int, or in amountFloat to test a float. A zero or negative amount
    /// turns that test off. Either test passing returns true, and with both amounts at 0 the result
    /// is false. For example, a stored 7 with amountInteger 5 returns true, and a stored 4 returns
    /// false.
    /// </summary>
    public static bool CompareDataForRequestedString(string dataString, int amountInteger, float amountFloat)
    {
        bool isTheValueNeeded = false;

        // A missing key fails here through the HasKey check, even though GetInt would return 0 for
        // it.
        if (amountInteger > 0)
        {
            if(PlayerPrefs.HasKey(dataString) == true && PlayerPrefs.GetInt(dataString) >= amountInteger)
            {
                isTheValueNeeded = true;
            }
        }

        // This test has no HasKey check. A missing key reads as 0f, which cannot reach a positive
        // amountFloat, so the result matches.
        if(amountFloat > 0)
        {
            if (PlayerPrefs.GetFloat(dataString) >= amountFloat)
            {
                isTheValueNeeded = true;
            }
        }

        // Starts false and only ever becomes true, so the order of the two tests does not change
        // the result.
        return isTheValueNeeded;
    }

    /// <summary>
    /// Writes int 0 only to keys that already exist. A missing key stays missing, which reads as 0
    /// through GetInt anyway, and no new key is created.
    /// </summary>
    public void ResetData(string dataString)
    {
        if (PlayerPrefs.HasKey(dataString) == true)
        {
            PlayerPrefs.SetInt(dataString, 0);
        }
    }

    /// <summary>
    /// Overwrites a key with an absolute value rather than adding to it. Only positive amounts are
    /// written, so SetData cannot store 0 or a negative number; ResetData is the way to zero a key.
    /// </summary>
    public void SetData(string dataString, int amountInteger, float amountFloat)
    {
        // When both amounts are positive, the float write comes second and is the one left under
        // the key.
        if (amountInteger > 0)
        {
            PlayerPrefs.SetInt(dataString, amountInteger);
        }

        if (amountFloat > 0)
        {
            PlayerPrefs.SetFloat(dataString, amountFloat);
        }
    }

    /// <summary>
    /// Adds to a stored counter, creating the key on first use. For example, a stored 12 plus
    /// amountInteger 3 gives 15, and a missing key plus 3 gives 3. Amounts of 0 or below are
    /// ignored, so these counters can only grow through this method. amountFloat defaults to 0f, so
    /// int-only callers can omit it.
    /// </summary>
    public void AddData(string dataString, int amountInteger, float amountFloat = 0f)
    {
        if (amountInteger > 0)
        {
            // The HasKey branch and the else branch store the same result, since GetInt returns 0
            // for a missing key. The check only makes the first write explicit.
            if(PlayerPrefs.HasKey(dataString) == true)
            {
                PlayerPrefs.SetInt(dataString, (PlayerPrefs.GetInt(dataString) + amountInteger));
            }
            else
            {
                PlayerPrefs.SetInt(dataString, amountInteger);
            }
            
        }

        // The float path mirrors the int path. Use one type per key, because the int and float
        // values are kept under the same key name.
        if (amountFloat > 0)
        {
            if (PlayerPrefs.HasKey(dataString) == true)
            {
                PlayerPrefs.SetFloat(dataString, (PlayerPrefs.GetFloat(dataString) + amountFloat));
            }
            else
            {
                PlayerPrefs.SetFloat(dataString, amountFloat);
            }
        }
    }

    /// <summary>
    /// Raises each stored best streak to its running streak when the running streak is higher, so
    /// each record equals the larger of the two. Running streaks are never reset or lowered here;
    /// that must happen elsewhere. It covers the overall trending streak, seven plain categories
    /// and seven trending categories. It is safe to call repeatedly, because an equal or lower
    /// streak leaves the record unchanged.
    /// </summary>
    public void HandleTrendRecords()
    {
        //Add Trend Crush Record
        if(PlayerPrefs.GetInt(itemsTrendingCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingCrushesInArowRecord))
        {
            // For example, a running streak of 4 against a record of 3 stores 4; a running streak
            // of 2 leaves the record at 3. Missing keys read as 0, so a first streak of 1 sets the
            // record to 1.
            PlayerPrefs.SetInt(itemsTrendingCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingCrushesInArow)));
        }

        //Add Item for single Categories Crush Record
        if (PlayerPrefs.GetInt(itemsFoodCrushesInArow) > PlayerPrefs.GetInt(itemsFoodCrushesInArowRecord))
        {
            // Plain category records, checked in an order different from the field declarations.
            // The order does not matter, because each comparison touches only its own pair of
            // keys.
            PlayerPrefs.SetInt(itemsFoodCrushesInArowRecord, (PlayerPrefs.GetInt(itemsFoodCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsToyCrushesInArow) > PlayerPrefs.GetInt(itemsToyCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsToyCrushesInArowRecord, (PlayerPrefs.GetInt(itemsToyCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsExplosiveCrushesInArow) > PlayerPrefs.GetInt(itemsExplosiveCrushesCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsExplosiveCrushesCrushesInArowRecord, (PlayerPrefs.GetInt(itemsExplosiveCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsHouseCrushesInArow) > PlayerPrefs.GetInt(itemsHouseCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsHouseCrushesInArowRecord, (PlayerPrefs.GetInt(itemsHouseCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsClothingCrushesInArow) > PlayerPrefs.GetInt(itemsClothingCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsClothingCrushesInArowRecord, (PlayerPrefs.GetInt(itemsClothingCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsElectronicsCrushesInArow) > PlayerPrefs.GetInt(itemsElectronicsCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsElectronicsCrushesInArowRecord, (PlayerPrefs.GetInt(itemsElectronicsCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsSportCrushesInArow) > PlayerPrefs.GetInt(itemsSportCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsSportCrushesInArowRecord, (PlayerPrefs.GetInt(itemsSportCrushesInArow)));
        }

        //Add Trending Item for single Categories Crush Record
        if (PlayerPrefs.GetInt(itemsTrendingFoodCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingFoodCrushesInArowRecord))
        {
            // Trending category records, using the same rule as above. The stored record names
            // differ in spelling, so always use the fields and never retype the strings.
            PlayerPrefs.SetInt(itemsTrendingFoodCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingFoodCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingToyCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingToyCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingToyCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingToyCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingExplosivesCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingExplosivesCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingExplosivesCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingExplosivesCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingHouseCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingHouseCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingHouseCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingHouseCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingClothingCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingClothingCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingClothingCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingClothingCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingElectronicsCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingElectronicsCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingElectronicsCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingElectronicsCrushesInArow)));
        }
        if (PlayerPrefs.GetInt(itemsTrendingSportCrushesInArow) > PlayerPrefs.GetInt(itemsTrendingSportCrushesInArowRecord))
        {
            PlayerPrefs.SetInt(itemsTrendingSportCrushesInArowRecord, (PlayerPrefs.GetInt(itemsTrendingSportCrushesInArow)));
        }
        
    }

    /// <summary>
    /// Raises the highest comment streak to the current streak when the current one is larger, then
    /// always notifies the Google Play helper.
    /// </summary>
    public void HandleCommentRateRecord()
    {
        // Uses a strict comparison, so an equal streak does not rewrite the record.
        if (PlayerPrefs.GetInt(commentsCurrentStreak) > PlayerPrefs.GetInt(commentsHighestStreak))
        {
            PlayerPrefs.SetInt(commentsHighestStreak, (PlayerPrefs.GetInt(commentsCurrentStreak)));
        }
        // Runs on every call, whether or not the record changed. If googlePlayInstance has not
        // been set, this line throws.
        GooglePlayCrap.googlePlayInstance.UpdateCommentStreakStuff();
    }


    /// <summary>
    /// Returns the stored int, or 0 for a missing key. Because it is static, callers can read
    /// values without going through dataInstance.
    /// </summary>
    public static int GetIntegerData(string dataString)
    {
        int theReturnValue = 0;
        if (PlayerPrefs.HasKey(dataString) == true)
        {
            theReturnValue = PlayerPrefs.GetInt(dataString);
        }
        return theReturnValue;
    }

    /// <summary>
    /// Returns the successor of a one-character string in a fixed sequence: "a" to "u", then "w",
    /// "v", then "x" to "z", then "0" to "5". It pairs with ReturnValueFromCharacters, which gives
    /// the index of a character in this same order, so the index of NextCharacter(c) is one more
    /// than the index of c, up to "5". Matching is exact and case-sensitive.
    /// </summary>
    public string NextCharacter(string oldCharacter)
    {
        string nextCharacter = string.Empty;

        // Each branch compares the whole string, so "ab", "A" and null all fall through to the
        // final else.
        if (oldCharacter == "a")
        {
            nextCharacter = "b";
        }
        else if (oldCharacter == "b")
        {
            nextCharacter = "c";
        }
        else if (oldCharacter == "c")
        {
            nextCharacter = "d";
        }
        else if (oldCharacter == "d")
        {
            nextCharacter = "e";
        }
        else if (oldCharacter == "e")
        {
            nextCharacter = "f";
        }
        else if (oldCharacter == "f")
        {
            nextCharacter = "g";
        }
        else if (oldCharacter == "g")
        {
            nextCharacter = "h";
        }
        else if (oldCharacter == "h")
        {
            nextCharacter = "i";
        }
        else if (oldCharacter == "i")
        {
            nextCharacter = "j";
        }
        else if (oldCharacter == "j")
        {
            nextCharacter = "k";
        }
        else if (oldCharacter == "k")
        {
            nextCharacter = "l";
        }
        else if (oldCharacter == "l")
        {
            nextCharacter = "m";
        }
        else if (oldCharacter == "m")
        {
            nextCharacter = "n";
        }
        else if (oldCharacter == "n")
        {
            nextCharacter = "o";
        }
        else if (oldCharacter == "o")
        {
            nextCharacter = "p";
        }
        else if (oldCharacter == "p")
        {
            nextCharacter = "q";
        }
        else if (oldCharacter == "q")
        {
            nextCharacter = "r";
        }
        else if (oldCharacter == "r")
        {
            nextCharacter = "s";
        }
        else if (oldCharacter == "s")
        {
            nextCharacter = "t";
        }
        else if (oldCharacter == "t")
        {
            nextCharacter = "u";
        }
        else if (oldCharacter == "u")
        {
            // The sequence puts "w" after "u" and "v" after "w". ReturnValueFromCharacters uses
            // the same placement, so the two methods stay consistent; change both together or
            // neither.
            nextCharacter = "w";
        }
        else if (oldCharacter == "w")
        {
            nextCharacter = "v";
        }
        else if (oldCharacter == "v")
        {
            nextCharacter = "x";
        }
        else if (oldCharacter == "x")
        {
            nextCharacter = "y";
        }
        else if (oldCharacter == "y")
        {
            nextCharacter = "z";
        }
        else if (oldCharacter == "z")
        {
            // After "z" the sequence continues with digits, so "z" maps to "0" rather than
            // wrapping back to "a".
            nextCharacter = "0";
        }
        else if (oldCharacter == "0")
        {
            nextCharacter = "1";
        }
        else if (oldCharacter == "1")
        {
            nextCharacter = "2";
        }
        else if (oldCharacter == "2")
        {
            nextCharacter = "3";
        }
        else if (oldCharacter == "3")
        {
            nextCharacter = "4";
        }
        else if (oldCharacter == "4")
        {
            nextCharacter = "5";
        }
        else
        {
            // There is no branch for "5", so "5" and any unrecognized input return "5". The
            // sequence therefore stops there: repeated calls starting from "4" give "5", "5", "5"
            // and so on.
            nextCharacter = "5";
        }
        return nextCharacter;
    }

    /// <summary>
    /// Gives the position of a character in the same sequence NextCharacter uses: "a" is 0, "u" is
    /// 20, "w" is 21, "v" is 22, "z" is 25, "0" is 26 and "5" is 31. Anything unrecognized,
    /// including null or upper case, also gives 31, so the result always lies between 0 and 31.
    /// </summary>
    public int ReturnValueFromCharacters(string character)
    {
        int value = 0;

        if (character == "a")
        {
            value = 0;
        }
        else if (character == "b")
        {
            value = 1;
        }
        else if (character == "c")
        {
            value = 2;
        }
        else if (character == "d")
        {
            value = 3;
        }
        else if (character == "e")
        {
            value = 4;
        }
        else if (character == "f")
        {
            value = 5;
        }
        else if (character == "g")
        {
            value = 6;
        }
        else if (character == "h")
        {
            value = 7;
        }
        else if (character == "i")
        {
            value = 8;
        }
        else if (character == "j")
        {
            value = 9;
        }
        else if (character == "k")
        {
            value = 10;
        }
        else if (character == "l")
        {
            value = 11;
        }
        else if (character == "m")
        {
            value = 12;
        }
        else if (character == "n")
        {
            value = 13;
        }
        else if (character == "o")
        {
            value = 14;
        }
        else if (character == "p")
        {
            value = 15;
        }
        else if (character == "q")
        {
            value = 16;
        }
        else if (character == "r")
        {
            value = 17;
        }
        else if (character == "s")
        {
            value = 18;
        }
        else if (character == "t")
        {
            value = 19;
        }
        else if (character == "u")
        {
            value = 20;
        }
        else if (character == "w")
        {
            // "w" takes index 21 and "v" index 22, matching where NextCharacter places them.
            value = 21;
        }
        else if (character == "v")
        {
            value = 22;
        }
        else if (character == "x")
        {
            value = 23;
        }
        else if (character == "y")
        {
            value = 24;
        }
        else if (character == "z")
        {
            value = 25;
        }
        else if (character == "0")
        {
            // The digits continue after "z", so "0" is 26 and "4" is 30.
            value = 26;
        }
        else if (character == "1")
        {
            value = 27;
        }
        else if (character == "2")
        {
            value = 28;
        }
        else if (character == "3")
        {
            value = 29;
        }
        else if (character == "4")
        {
            value = 30;
        }
        else if (character == "5")
        {
            value = 31;
        } else
        {
            // Unknown input shares the top index with "5", so a result of 31 does not tell the
            // caller which of the two it came from.
            value = 31;
        }
  
        return value;
    }

    /// <summary>
    /// Chooses a step from the size of entry: below 1000 it returns 500, so any negative value does
    /// too; from 1000 up to just below 10000 it returns 2500. For example, 999 gives 500, 1000
    /// gives 2500, and 10000 or more gives the initial 0, as does NaN, which fails every
    /// comparison.
    /// </summary>
    public static float ProgressLimiter(float entry)
    {
        float theReturnValue = 0;

        // The checks run in rising order, so each value is caught by the first bound it falls
        // under.
        if(entry < 1000)
        {
            theReturnValue = 500;
        }
        else if(entry < 10000)
        {
            theReturnValue = 2500;
        }
        else if(entry < 100000)
        {

        }
        else if(entry < 1000000)
        {

        }
        else if(entry < 10000000)
        {

        }
        else if(entry < 100000000)
        {

        }
        // Every path not matched by the first two branches returns the 0 set at the start.
        return theReturnValue;
    }

    /// <summary>
    /// Derives a multiplier that shrinks as subscribers grow: 1 minus subscribers / 50,000,000,
    /// never below 0.05. For example, 0 subscribers give 1, 10,000,000 give 0.8, and 47,500,000 or
    /// more give 0.05.
    /// </summary>
    public static float SubOverloadLimiter()
    {
        // The float literal makes the division run in floating point, so small subscriber counts
        // give fractions instead of truncating to 0.
        float theReturnValue = 1 - (GameManager.subscribers / 50000000f);
        // The floor keeps the factor at 0.05 or above, so anything multiplied by it is at worst
        // reduced to 5% and never reaches zero or goes negative.
        if(theReturnValue < 0.05f)
        {
            theReturnValue = 0.05f;
        }
        return theReturnValue;
    }





}
