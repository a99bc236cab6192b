// Stand-in for the Heyzap ads SDK: starting it and showing an interstitial print a line.
using System;

namespace Heyzap
{
    public class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: started for " + publisherId);
        }
    }

    public class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("Heyzap: interstitial shown");
        }
    }
}
