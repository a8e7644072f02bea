// Stand-in of the TGSDK ad SDK (namespace Together): plain, reaches no ad network, and only prints
// that an ad was shown.
namespace Together
{
    public static class TGSDK
    {
        static bool preloaded;
        public static void Initialize(string appId) { preloaded = false; }
        public static void PreloadAd() { preloaded = true; }
        public static bool CouldShowAd(string sceneId) => preloaded;
        public static void ShowAd(string sceneId) => System.Console.WriteLine("[TGSDK stand-in] ad shown: " + sceneId);
    }
}
