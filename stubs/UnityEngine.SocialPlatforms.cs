// Stand-in for the share plug-in guiScript calls (not the real plug-in): it prints what it would
// share.
namespace UnityEngine.SocialPlatforms
{
    public static class SocialNetworks
    {
        public static void ShareURL(string title, string url)
        {
            Debug.Log("Sharing \"" + title + "\" " + url);
        }
    }
}
