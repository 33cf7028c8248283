// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: which placements are
// ready and how a shown ad ends are this stand-in's settings; nothing is downloaded or shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public const string DefaultPlacement = "video";
        public static readonly HashSet<string> ready = new HashSet<string>();
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() => IsReady(DefaultPlacement);
        public static bool IsReady(string placementId) => ready.Contains(placementId);
        public static void Show() => Show(DefaultPlacement, null);

        public static void Show(string placementId, ShowOptions options)
        {
            if (!IsReady(placementId)) return;
            Debug.Log("Unity Ads: " + placementId + " shown, " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
