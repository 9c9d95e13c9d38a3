// Stand-in for the Unity Ads service (UnityEngine.Advertisements), written for this project: not
// Unity's code. No video plays: Show reports Host.adResult (Finished unless a test set another) at
// once, and no ad is ever showing.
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
        public static bool isShowing => false;

        public static bool IsReady() => true;

        public static void Show(string _placementId, ShowOptions _options) => _options.resultCallback(Host.adResult);
    }
}
