/*
 * Wraps Unity's Social API with the Google Play Games platform, which Start activates, to sign the
 * user in, post scores and unlock achievements. Static flags record whether the app runs on
 * mobile, whether sign-in was tried and whether it succeeded. The report methods return early
 * unless the app is on mobile and signed in. Leaderboard and achievement IDs are chosen per
 * platform; the Android and iOS arrays are kept parallel, so one index names the same achievement
 * on both.
 */
using UnityEngine;
using GooglePlayGames;

public class SocialExample : MonoBehaviour
{

    /// <summary>
    /// Set only by ProcessAuthentication, the callback passed to Authenticate.
    /// </summary>
    static bool isLogin = false;
    /// <summary>
    /// Starts true and is refreshed only inside authenticateUser, so methods called before that
    /// treat the platform as mobile.
    /// </summary>
    static bool isMobile = true;
    static bool isTried = false;
    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    static string iosLeaderBoardID = "com.dradanex.themousehunt.besthunt";
    static string androidLeaderBoardID = "ANDROID_LEADERBOARD_ID";

    //ios ids
    static string[] iosAchievements = new string[]{  "com.dradanex.themousehunt.firstchallenge",
        "com.dradanex.themousehunt.bronzemedal",
        "com.dradanex.themousehunt.silvermedal",
        "com.dradanex.themousehunt.goldmedal",
        "com.dradanex.themousehunt.expershooter" };

    // android ids
    static string[] androidAchievements = new string[]{  "ANDROID_ACHIEVEMENT_ID_1",
         "ANDROID_ACHIEVEMENT_ID_2", "ANDROID_ACHIEVEMENT_ID_3", "ANDROID_ACHIEVEMENT_ID_4",
        "ANDROID_ACHIEVEMENT_ID_5" };


    public static void authenticateUser()
    {
        // After one completed attempt, whether it succeeded or not, no new sign-in starts here.
        if (isTried == true)
            return;

        isMobile = Application.isMobilePlatform;

        if (!isMobile)
            return;

        Debug.Log("Hey from authentication");

        if (isLogin == true)
            return;
        // Sign-in is asynchronous, and its result arrives later in ProcessAuthentication.
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    public static void ProcessAuthentication(bool success)
    {
        isLogin = success ;
        isTried = true;
    }

    public static void reportToLeaderboards(int score)
    {
        if (!isMobile)
            return;

        if (!isLogin)
            return;

        if (Application.platform == RuntimePlatform.Android)
            Social.ReportScore(score, androidLeaderBoardID, null);

        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Social.ReportScore(score, iosLeaderBoardID, null);

    }

    public static void checkForAchievement()
    {
        if (!isMobile)
            return;

        if (!isLogin)
            return;

        // Android gets its own list, and every other platform gets the iOS list.
        string[] ach = (Application.platform == RuntimePlatform.Android) ? androidAchievements : iosAchievements;

        // The thresholds are checked separately, so a total of 1500 reports indices 3, 2 and 1 in
        // that order, while 120 reports only index 1.
        if (PlayerPrefs.GetInt("totalkilled", 0) >= 1500)
        {
            clearTheAcheivement(ach[3]);
        }
        if (PlayerPrefs.GetInt("totalkilled", 0) >= 500)
        {
            clearTheAcheivement(ach[2]);
        }
        if (PlayerPrefs.GetInt("totalkilled", 0) >= 100)
        {
            clearTheAcheivement(ach[1]);
        }
    }

    public static void ShowLeaderBoardUI()
    {
        if (!isMobile)
            return;

        // Because sign-in is asynchronous, the UI is requested before sign-in may have finished.
        if (!isLogin)
            authenticateUser();

        Social.ShowLeaderboardUI();
    }

    public static void ShowAcheivementUI()
    {
        if (!isMobile)
            return;

        if (!isLogin)
            authenticateUser();

        Social.ShowAchievementsUI();
    }

    public static void clrAchInt(int achNo)
    {
        string[] ach = (Application.platform == RuntimePlatform.Android) ? androidAchievements : iosAchievements;
        // achNo indexes the five-entry arrays, so valid values run from 0 to 4.
        clearTheAcheivement(ach[achNo]);
    }

    static void clearTheAcheivement(string achievement)
    {
        if (!isMobile)
            return;

        // Progress 100 marks the achievement complete, and the callback only logs the outcome.
        Social.ReportProgress(achievement , 100.0f , (bool result) => {
                            if (result) {
                                Debug.Log ("Successfully reported achievement progress");
                            }
                            else {
                                Debug.Log ("Failed to report achievement");
                            }
                        });
    }
}
