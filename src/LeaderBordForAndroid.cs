using UnityEngine;

/// <summary>
/// Reports scores to the leaderboards and unlocks achievements through the sign-in service. Reached
/// through the static _instanse.
/// </summary>
public class LeaderBordForAndroid : MonoBehaviour
{
    public static LeaderBordForAndroid _instanse;

    public string totalScoreLeaderboard;

    public string highScoreLeaderboard;

    /// <summary>
    /// One per thousand points: entry 0 for 1000, entry 1 for 2000 and so on.
    /// </summary>
    public string[] scoreAchivements;

    /// <summary>
    /// One per car bought: entry 0 for Car2 to entry 10 for Car12.
    /// </summary>
    public string[] carAchivements;

    private int unlockedThousands;

    void Awake()
    {
        if (_instanse == null)
            _instanse = this;
    }

    public void SubmitTotleScore(int score)
    {
        Social.ReportScore(score, totalScoreLeaderboard, success => { });
    }

    public void SubmitHighScore(int score)
    {
        Social.ReportScore(score, highScoreLeaderboard, success => { });
    }

    /// <summary>
    /// Gets the run's thousands on every score tick; each thousand's achievement is unlocked once.
    /// </summary>
    public void UnlockAchivement(string thousands)
    {
        int reached = int.Parse(thousands);
        if (reached > unlockedThousands && reached <= scoreAchivements.Length)
        {
            unlockedThousands = reached;
            Social.ReportProgress(scoreAchivements[reached - 1], 100, success => { });
        }
    }

    public void UnlockCarAchivements(int carAchivement)
    {
        Social.ReportProgress(carAchivements[carAchivement], 100, success => { });
    }
}
