// Stand-in for Audience Network's interstitial and rewarded video scripts, an ad service:
// a load always succeeds, and a shown ad is used up.
using UnityEngine;

public class InterstitialAdScene : MonoBehaviour
{
    public bool isLoaded;

    public void LoadInterstitial() => isLoaded = true;

    public void ShowInterstitial()
    {
        if (!isLoaded) return;
        Debug.Log("Audience Network: interstitial shown");
        isLoaded = false;
    }
}

public class RewardedVideoAdScene : MonoBehaviour
{
    public bool isLoaded;

    public void LoadRewardedVideo() => isLoaded = true;

    public void ShowRewardedVideo()
    {
        if (!isLoaded) return;
        Debug.Log("Audience Network: rewarded video shown");
        isLoaded = false;
    }
}
