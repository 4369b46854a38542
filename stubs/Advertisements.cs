// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no network. Ads are ready once
// Initialize has been called, and each ad shown is a line in the player log, watched to the end.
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static bool isShowing => false;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        /// <summary>
        /// A null placement is the default one.
        /// </summary>
        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: ad " + (placementId ?? "default") + " shown and watched");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
