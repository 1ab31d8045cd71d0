/*
 * Sets up the play-games service on mobile builds, records a successful sign-in in isSignG, and
 * unlocks achievements based on the saved count of crossed obstacles. Start subscribes to the
 * authentication event and OnDisable removes the handler. Both steps run only when
 * LoadXML.ForMobile is set, so on other builds isSignG stays false and no achievement is sent.
 * checkAchievments is static and reads its count from PlayerPrefs, not from any field here.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
    public static bool isSignG;
    public static string LB_1 = "LEADERBOARD_ID_1";
    public static string ACH_1 = "ACHIEVEMENT_ID_1";
    public static string ACH_2 = "ACHIEVEMENT_ID_2";
    public static string ACH_3 = "ACHIEVEMENT_ID_3";
    public static string ACH_4 = "ACHIEVEMENT_ID_4";
    public static string ACH_5 = "ACHIEVEMENT_ID_5";
    private static int TotalDistancePrev;
    private static int TotalDistance;
    private static int BestDistance;
    private static int TotalCoins;

    // Use this for initialization
    private void Start()
    {
        if (LoadXML.ForMobile)
        {
            PlayGameServices.init("PLAY_GAMES_APP_ID", true, true, true);
            GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnDisable()
    {
        if (LoadXML.ForMobile)
        {
            GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        }
    }

    private void authenticationSucceededEvent(string param)
    {
        // Set to true only here. Nothing in this class sets it back to false.
        isSignG = true;
    }

    /// <summary>
    /// The thresholds stack: a CrosObj value of 35 unlocks the first three achievements (10, 20,
    /// 30) on every call, not just the newest one. A missing key reads as 0 and unlocks none.
    /// </summary>
    public static void checkAchievments()
    {
        if (LoadXML.ForMobile)
        {
            if (PlayerPrefs.GetInt("CrosObj") >= 10)
            {
                PlayGameServices.unlockAchievement(ACH_1, true);
            }
            if (PlayerPrefs.GetInt("CrosObj") >= 20)
            {
                PlayGameServices.unlockAchievement(ACH_2, true);
            }
            if (PlayerPrefs.GetInt("CrosObj") >= 30)
            {
                PlayGameServices.unlockAchievement(ACH_3, true);
            }
            if (PlayerPrefs.GetInt("CrosObj") >= 40)
            {
                PlayGameServices.unlockAchievement(ACH_4, true);
            }
            if (PlayerPrefs.GetInt("CrosObj") >= 50)
            {
                PlayGameServices.unlockAchievement(ACH_5, true);
            }
        }
    }
}
