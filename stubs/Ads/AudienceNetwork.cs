// Stand-in for Audience Network's interstitial and rewarded video scripts, an ad service:
// a load always succeeds, and a shown ad is used up.
using UnityEngine;

public class AudienceNetworkAd : MonoBehaviour
{
    public bool isLoaded;

    protected void Load() => isLoaded = true;

    protected void Show(string kind)
    {
        if (!isLoaded) return;
        Debug.Log("Audience Network: " + kind + " shown");
        isLoaded = false;
    }
}

public class InterstitialAdScene : AudienceNetworkAd
{
    public void LoadInterstitial() => Load();
    public void ShowInterstitial() => Show("interstitial");
}

public class RewardedVideoAdScene : AudienceNetworkAd
{
    public void LoadRewardedVideo() => Load();
    public void ShowRewardedVideo() => Show("rewarded video");
}
