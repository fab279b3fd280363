// A plain stand-in of Unity Ads (UnityEngine.Advertisements): no ad service, an ad is always ready
// and showing one prints its placement.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show(string placementId) => Console.WriteLine("Ad shown: " + placementId);
    }
}
