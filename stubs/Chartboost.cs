// Stand-in for the Chartboost ad service (not the SDK): logs the interstitial it is asked to show.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: showing interstitial at " + location);
        }
    }
}
