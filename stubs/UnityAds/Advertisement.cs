// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service is reached. Ads are
// ready once Initialize has run; a shown video prints a line and is watched to its end.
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
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;
        public static bool IsReady(string zoneId) => initialized;

        public static void Show() => Console.WriteLine("Unity video ad shown");

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("Unity video ad shown: " + zoneId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
