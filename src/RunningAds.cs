/*
 * Chooses an ad source from a connectivity check. Start runs ChekInternet, which requests a fixed
 * web page. If the page loads without error, the custom ad object is hidden and the AdMob banner
 * object is activated; otherwise the custom ads are shown.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RunningAds : MonoBehaviour
{
    public float nextAdTime;

    public float reloadAdTime;

    public bool tapForTapAd;

    public float density;

    public GameObject extiManagerObj;

    public bool activeInternet;

    public GameObject customAdsObj;

    public GameObject AdMobBanner;

    public virtual void Start()
    {
        StartCoroutine_Auto(ChekInternet());
        reloadAdTime = 60;
        // nextAdTime is absolute game time, so a Start at 3 seconds gives 63.
        nextAdTime = Time.time + reloadAdTime;
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator ChekInternet()
    {
        var mywww = new WWW("http://www.google.it/");
        yield return mywww;

        // The check passes only when the completed request reports a null or empty error.
        if (string.IsNullOrEmpty(mywww.error))
        {
            activeInternet = true;
            customAdsObj.active = false;
            AdMobBannerInit();
        }
        else
        {
            activeInternet = false;
            customAdsObj.active = true;
        }
    }

    public virtual void AdMobBannerInit()
    {
        AdMobBanner.SetActive(true);
    }
}
