// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): an ad is ready while Ready is true (from
// the start; a test may clear it), and showing one prints a line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool Ready = true;

        public static bool IsReady()
        {
            return Ready;
        }

        public static void Show()
        {
            Console.WriteLine("UnityAds: ad shown");
        }
    }
}
