// Stand-in for the Heyzap ad network (an ad service; not the real one). No network: a fetch
// succeeds at once, and a show prints one line and spends the fetched ad.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void start(string publisherId, int options)
        {
            Debug.Log("Heyzap started");
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void fetch()
        {
            fetched = true;
            Debug.Log("Heyzap interstitial fetched");
        }

        public static void show()
        {
            Debug.Log(fetched ? "Heyzap interstitial shown" : "Heyzap interstitial not fetched");
            fetched = false;
        }
    }
}
