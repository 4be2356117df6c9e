/*
 * Signs the player in through Unity's Social API and sends achievement progress and leaderboard
 * scores read from GameManager and DataCollection figures. Awake stores the instance that other
 * scripts reach it through. Start signs in when the saved AutoLogin value is 1, asking for
 * leaderboard reports only. After a successful sign-in, the reports requested are sent from the
 * callback; each later report checks authenticated itself and ignores whether the send succeeded.
 */
using UnityEngine;

//Sign-in, achievements and leaderboards through Unity's Social API. Nothing is reported while the player is not signed in.
public class GooglePlayCrap : MonoBehaviour
{
    public static GooglePlayCrap googlePlayInstance;

    /// <summary>
    /// These five ids are static, so they can be read without the instance; the other ids are
    /// instance fields.
    /// </summary>
    public static string achiCoolVideo = "achiCoolVideo";
    public static string achiTopicalVideo = "achiTopicalVideo";
    public static string achiHotVideo = "achiHotVideo";
    public static string achiViralVideo = "achiViralVideo";
    public static string achiSuperViralVideo = "achiSuperViralVideo";

    public string achiSubscribers = "achiSubscribers";
    public string achiTotalCrushes = "achiTotalCrushes";
    public string achiCommentStreak = "achiCommentStreak";
    public string achiCollector = "achiCollector";
    public string achiCollabs = "achiCollabs";
    public string achiChests = "achiChests";

    public string leaderboardSubscribers = "leaderboardSubscribers";
    public string leaderboardCrushes = "leaderboardCrushes";
    public string leaderboardCommentStreak = "leaderboardCommentStreak";
    public string leaderboardCollector = "leaderboardCollector";

    private void Awake()
    {
        googlePlayInstance = this;
    }

    private void Start()
    {
        // GetInt gives 0 for a missing key, so sign-in is automatic only once 1 has been stored.
        if (PlayerPrefs.GetInt("AutoLogin") == 1)
        {
            ShowLoginScreen(false, true);
        }
    }

    //signs the player in; when it succeeds, the figures reached so far are reported
    public void ShowLoginScreen(bool reportAchievements, bool reportLeaderboards)
    {
        // The reports run inside the callback, only after the result is known and only on success.
        Social.localUser.Authenticate(success =>
        {
            if (success && reportAchievements)
            {
                UpdateSubAchis();
                UpdateTotalCrushesAchis();
                UpdateCommentStreakStuff();
                UpdateCollector();
                UpdateCollabs();
                UpdateChests();
            }
            if (success && reportLeaderboards)
            {
                UpdateAllLeaderboards();
            }
        });
    }

    public void CompleteAchievement(string id)
    {
        // Social.ReportProgress reads its figure as a percentage, so 100 marks the achievement
        // complete.
        ReportFigure(id, 100);
    }

    void ReportFigure(string id, int figure)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, figure, success => { });
        }
    }

    /// <summary>
    /// Each update reads the current figure at the time of the call and sends it as progress for
    /// its achievement.
    /// </summary>
    public void UpdateSubAchis() { ReportFigure(achiSubscribers, GameManager.subscribers); }
    public void UpdateTotalCrushesAchis() { ReportFigure(achiTotalCrushes, DataCollection.GetIntegerData(DataCollection.itemsTotalCrushes)); }
    public void UpdateCommentStreakStuff() { ReportFigure(achiCommentStreak, DataCollection.GetIntegerData(DataCollection.commentsHighestStreak)); }
    public void UpdateCollector() { ReportFigure(achiCollector, GameManager.amountOfCrushedItemsTotalIndependent); }
    public void UpdateCollabs() { ReportFigure(achiCollabs, DataCollection.GetIntegerData(DataCollection.itemsCollaborations)); }
    public void UpdateChests() { ReportFigure(achiChests, DataCollection.GetIntegerData(DataCollection.extrasChestOpened)); }

    //the daily report's leaderboard and achievements buttons
    public void ShowLeaderboards() { Social.ShowLeaderboardUI(); }
    public void ShowAchievements() { Social.ShowAchievementsUI(); }

    public void UpdateAllLeaderboards()
    {
        if (Social.localUser.authenticated)
        {
            // Each score is sent separately with a callback that does nothing, so a failed send is
            // not retried.
            Social.ReportScore(GameManager.subscribers, leaderboardSubscribers, success => { });
            Social.ReportScore(DataCollection.GetIntegerData(DataCollection.itemsTotalCrushes), leaderboardCrushes, success => { });
            Social.ReportScore(DataCollection.GetIntegerData(DataCollection.commentsHighestStreak), leaderboardCommentStreak, success => { });
            Social.ReportScore(GameManager.amountOfCrushedItemsTotalIndependent, leaderboardCollector, success => { });
        }
    }
}
