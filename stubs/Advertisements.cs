// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready, and showing one
// plays the stand-in ad at once and reports it as watched to the end.
namespace UnityEngine.Advertisements
{
    using System;

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
