// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements, .Optional): no ad is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public bool pause { get; set; }

        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Initialize(string appId)
        {
        }

        public static bool isReady()
        {
            return false;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Failed);
            }
        }
    }
}

namespace UnityEngine.Advertisements.Optional
{
    public class ShowOptionsExtended : ShowOptions
    {
        public string gamerSid { get; set; }
    }
}
