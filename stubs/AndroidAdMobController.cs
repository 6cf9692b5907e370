// Stand-in for the AdMob interstitial controller and its singleton base (not the plug-in): logs
// the unit it is given and the loads it is asked for.
using UnityEngine;

namespace SA.Pattern
{
    public static class Singleton<T> where T : class, new()
    {
        static T m_instance;

        public static T instance
        {
            get { return m_instance ?? (m_instance = new T()); }
        }
    }
}

public class AndroidAdMobController
{
    string interstitialUnitId;

    public void SetInterstisialsUnitID(string id)
    {
        interstitialUnitId = id;
    }

    public void LoadInterstitialAd()
    {
        Debug.Log("AdMob: loading interstitial " + interstitialUnitId);
    }
}
