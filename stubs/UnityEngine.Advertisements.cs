// Stand-in for the Unity Ads network (an ad service; not the real one). No network: an ad is
// ready once the network has started, and a show prints one line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool started;

        public static void Initialize(string gameId)
        {
            started = true;
            Debug.Log("Unity Ads started");
        }

        public static bool isReady()
        {
            return started;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads video shown");
        }
    }
}
