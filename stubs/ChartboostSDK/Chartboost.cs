// Stand-in for the Chartboost ad service: plain; no ad is shown, each interstitial asked for is logged.
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void showInterstitial(string location) => Debug.Log("Chartboost interstitial: " + location);
    }
}
