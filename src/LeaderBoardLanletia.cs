using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// Reports the five achievements and the saved coin balance, as the leaderboard score, to the game
/// services.
/// </summary>
public class LeaderBoardLanletia : MonoBehaviour
{
    public static LeaderBoardLanletia Instance;

    /// <summary>
    /// The ids of achievements 1 to 5, in order.
    /// </summary>
    public string[] achievementIDs;
    public string leaderboardID;

    void Awake()
    {
        Instance = this;
    }

    public void UnlockAchievement1()
    {
        UnlockAchievement(0);
    }

    public void UnlockAchievement2()
    {
        UnlockAchievement(1);
    }

    public void UnlockAchievement3()
    {
        UnlockAchievement(2);
    }

    public void UnlockAchievement4()
    {
        UnlockAchievement(3);
    }

    public void UnlockAchievement5()
    {
        UnlockAchievement(4);
    }

    void UnlockAchievement(int index)
    {
        NPBinding.GameServices.ReportProgressWithGlobalID(achievementIDs[index], 100);
    }

    public void OnAddScoreToLeaderBorad()
    {
        NPBinding.GameServices.ReportScoreWithGlobalID(leaderboardID, PlayerPrefs.GetInt("Coins", 0));
    }
}
