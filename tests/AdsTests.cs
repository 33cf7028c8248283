/*
 * Drives the ads router's AdsCallReceive with codes 1 and 4. Each test checks which source served,
 * using the printed lines and omni.my_coins, and when the Audience Network scene objects report
 * loaded again. The last test changes scenes and checks that the router object is not duplicated.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : Game
{
    static InterstitialAdScene Inter => Router.fbInterads_script;
    static RewardedVideoAdScene Rewarded => Router.fbRewardedVads_script;

    [Fact]
    public void InterstitialPrefersFacebookThenUnityThenLoads()
    {
        Router.AdsCallReceive(1);
        Assert.Contains("Audience Network: interstitial shown", output.ToString());
        // The rewarded ad is unloaded as well, so the next asserts show one reload, due between
        // 1.9 and 2.1 seconds after the call, bringing both ads back.
        Rewarded.isLoaded = false;
        Run(1.9f);
        Assert.False(Inter.isLoaded || Rewarded.isLoaded);
        Run(0.2f);
        Assert.True(Inter.isLoaded && Rewarded.isLoaded);

        Inter.isLoaded = false;
        Router.AdsCallReceive(1);
        Assert.DoesNotContain("Unity Ads", output.ToString());
        Assert.True(Inter.isLoaded);
        Inter.isLoaded = false;
        Advertisement.ready.Add(Advertisement.DefaultPlacement);
        Router.AdsCallReceive(1);
        Assert.Contains("Unity Ads: video shown", output.ToString());
        Assert.True(Inter.isLoaded);
    }

    [Fact]
    public void RewardedCoinsFollowTheFallbackOrder()
    {
        Router.AdsCallReceive(4);
        Assert.Equal(150, omni.my_coins);
        Advertisement.ready.Add("rewardedVideo");
        // Only the sum is checked: Skipped, Failed and Finished through the rewardedVideo
        // placement together take the coins from 150 to 300.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
        {
            Rewarded.isLoaded = false;
            Advertisement.result = result;
            Router.AdsCallReceive(4);
        }
        Assert.Equal(300, omni.my_coins);
        Advertisement.ready.Clear();
        Rewarded.isLoaded = false;
        // With no placement ready, the call pays 100 (300 to 400). With DefaultPlacement ready it
        // pays 50 (400 to 450). With nothing ready and both ads unloaded it pays nothing, but both
        // ads report loaded right after the call.
        Router.AdsCallReceive(4);
        Assert.Equal(400, omni.my_coins);
        Advertisement.ready.Add(Advertisement.DefaultPlacement);
        Rewarded.isLoaded = false;
        Router.AdsCallReceive(4);
        Assert.Equal(450, omni.my_coins);
        Advertisement.ready.Clear();
        Rewarded.isLoaded = Inter.isLoaded = false;
        Router.AdsCallReceive(4);
        Assert.Equal(450, omni.my_coins);
        Assert.True(Inter.isLoaded && Rewarded.isLoaded);
    }

    [Fact]
    public void OneRouterAcrossSceneLoads()
    {
        Router.ChangeScene(1);
        Assert.NotNull(Find("CueController"));
        Router.ChangeScene(0);
        Run(0.02f);
        Assert.Single(UnityPlayer.objects, o => o.GetComponent<asliAdsController>());
        Find("MainMenu").SendMessage("NativeShow");
        Assert.Equal(1, Count("NativeAd(Clone)"));
    }
}
