using ChartboostSDK;
using UnityEngine;

public class ChartboostInterstitial : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        ShowAD();
    }

    /// <summary>
    /// Runs on every enable, so the interstitial is requested again each time.
    /// </summary>
    private void OnEnable()
    {
        ShowAD();
    }

    public void ShowAD()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
