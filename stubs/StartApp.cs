// Stand-in for the StartApp ad network (an ad service; not the real one). No network: each call
// prints what it does.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType
        {
            STANDARD,
            THREED,
        }

        public enum BannerPosition
        {
            TOP,
            BOTTOM,
        }

        public static void init()
        {
            Debug.Log("StartApp started");
        }

        public static void loadAd()
        {
            Debug.Log("StartApp ad loaded");
        }

        public static void showAd()
        {
            Debug.Log("StartApp ad shown");
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            Debug.Log("StartApp " + type + " banner added at " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            Debug.Log("StartApp banner removed at " + position);
        }
    }
}
