// Stand-in for the game-services SDK (VoxelBusters.NativePlugins): achievements and leaderboard scores
// reported to the platform are printed instead.
using System;

namespace VoxelBusters.NativePlugins
{
    public static class NPBinding
    {
        public static readonly GameServices GameServices = new GameServices();
    }

    public class GameServices
    {
        public void ReportProgressWithGlobalID(string achievementID, double progressPercentage)
        {
            Console.WriteLine("GameServices: achievement " + achievementID + " at " + progressPercentage + "%");
        }

        public void ReportScoreWithGlobalID(string leaderboardID, long score)
        {
            Console.WriteLine("GameServices: score " + score + " on " + leaderboardID);
        }
    }
}
