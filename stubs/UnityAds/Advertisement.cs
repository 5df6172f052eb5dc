// Plain stand-in for the Unity Ads service, not the real one: no network, no ids checked.
// An interstitial is shown and over at once; a rewarded video ends with nextResult (Finished unless a test sets another).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId) { }

        public static void Show()
        {
            Console.WriteLine("(ad: an interstitial was shown and is over)");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("(ad: " + placementId + " was shown: " + nextResult + ")");
            if (options != null && options.resultCallback != null) options.resultCallback(nextResult);
        }
    }
}
