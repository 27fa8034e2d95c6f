// Stand-in for the Tappx ad SDK's manager (not the SDK): no ad is loaded or shown; it logs what it is asked.
using UnityEngine;

public class TappxManagerUnity : MonoBehaviour
{
    public void loadInterstitial()
    {
        Debug.Log("Tappx: loadInterstitial");
    }

    public void interstitialShow()
    {
        Debug.Log("Tappx: interstitialShow");
    }
}
