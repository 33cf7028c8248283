/*
 * Routes integer ad requests from ContAds.OnAdsCall to interstitial, native or rewarded ads. It
 * shows the InterstitialAdScene or RewardedVideoAdScene script's ad when that one is enabled and
 * loaded, and otherwise falls back to Unity Ads. Whenever an ad can't be shown, or right after one
 * is shown, it requests fresh loads so the next call has something ready. Rewards leave through
 * the static OnCoinPurchaseCall event, with an amount that depends on which ad actually ran. One
 * instance survives scene loads. Update runs two chained countdown timers that share the
 * isFirstTimer/isSectimer flags.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.SceneManagement;

public class asliAdsController : MonoBehaviour {

	public delegate void OnCoinPurchaseEvent (int coins);
	/// <summary>
	/// Raised with the coin amount earned from a rewarded-ad request: 150, 100 or 50, depending on
	/// which ad type ran.
	/// </summary>
	public static event OnCoinPurchaseEvent OnCoinPurchaseCall;

	private GameObject ObjFbNative;
	private bool isFirstTimer;
	private bool isSectimer;

	public bool useFbInter;
	public InterstitialAdScene fbInterads_script;

	public RewardedVideoAdScene fbRewardedVads_script;
	public bool useFbRV;

	/// <summary>
	/// Awake keeps the first instance across scene loads and immediately destroys any later copy.
	/// </summary>
	private static asliAdsController instanceRef; 

	public GameObject nativefbAd;

	/// <summary>
	/// Countdown lengths in seconds for the two chained timers that Update decrements.
	/// </summary>
	private float timeLeft = 1.5f;
	private float timeLeft2 = 0.5f;

	void Awake () {
		ContAds.OnAdsCall += AdsCallReceive;
		if (instanceRef == null) {
			instanceRef = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}

	void OnDestroy () {
		ContAds.OnAdsCall -= AdsCallReceive;
	}

	void Start () {
		if (useFbInter) {
			LoadFbInterstitial ();
		}
		if (useFbRV) {
			LoadFbRewardedVideo ();
		}
	}

	/// <summary>
	/// Codes are 1 for an interstitial, 2 to show the native ad, 3 to hide it and 4 for a rewarded
	/// ad. Any other value is only logged.
	/// </summary>
	public void AdsCallReceive (int adsType) {
		Debug.Log (adsType + "Ads type");

		if (adsType == 1) {
			ShowSimpleAd ();
		} else if (adsType == 2) {
			showFbNativeAd ();
		} else if (adsType == 3) {
			hideFbNativeAd ();
		} else if (adsType == 4) {
			ShowRewardedAd ();
		}
	}

	void ShowSimpleAd () {
		Debug.Log (useFbInter + " 000 fb intertitial.... " + fbInterads_script.isLoaded);

		// Both fallback branches request a Facebook interstitial load, whether or not Unity Ads
		// could show, so a later call can prefer it.
		if (useFbInter && fbInterads_script.isLoaded) {
			ShowFbInterstitial ();
		} else {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
				LoadFbInterstitial ();
			} else {
				LoadFbInterstitial ();
			}
		}

		Debug.Log (useFbInter + " 11111 fb intertitial.... " + fbInterads_script.isLoaded);
	}

	void Update () {
		// Both timers use unscaled time, so they keep running while Time.timeScale is 0. The check
		// comes before the subtraction, so a timer fires on the frame after it drops below 0.02.
		// When the 1.5 s timer expires it arms the 0.5 s timer, and that one clears both flags.
		if (isFirstTimer) {
			if (timeLeft < 0.02f) {
				isFirstTimer = false;
				ShowAdmobInt ();
			}
			timeLeft -= Time.unscaledDeltaTime;
		}
		if (isSectimer) {
			if (timeLeft2 < 0.02f) {
				isSectimer = false;
				OffAdmobIntWait ();
			}
			timeLeft2 -= Time.unscaledDeltaTime;
		}
	}

	void OnAdmobIntWait () {
		timeLeft = 1.5f;
		isFirstTimer = true;
	}

	void ShowAdmobInt () {
		timeLeft2 = 0.5f;
		isSectimer = true;
	}

	void OffAdmobIntWait () {
		isFirstTimer = false;
		isSectimer = false;
		Debug.Log ("adsssssssssssss...44444");
	}

	void LoadFbInterstitial () {
		fbInterads_script.LoadInterstitial ();
	}

	void LoadFbRewardedVideo () {
		fbRewardedVads_script.LoadRewardedVideo ();
	}

	public void ShowFbInterstitial () {
		Debug.Log ("fb intertitial....3333 " + fbInterads_script.isLoaded);
		if (useFbInter && fbInterads_script.isLoaded) {
			fbInterads_script.ShowInterstitial ();
			// Both Facebook ad types are reloaded two seconds after showing, through
			// TimerLoadFbAds.
			StartCoroutine (TimerLoadFbAds (2));
		} else {
			LoadFbInterstitial ();
		}
	}

	public void ShowFbRewardedVideo () {
		Debug.Log ("fb rewarded.... " + fbRewardedVads_script.isLoaded);
		if (useFbRV && fbRewardedVads_script.isLoaded) {
			fbRewardedVads_script.ShowRewardedVideo ();
		} else {
			LoadFbRewardedVideo ();
		}
	}

	public void showUAD () {
	}

	/// <summary>
	/// Fallback order and payouts are: Facebook rewarded pays 150 at once, the Unity
	/// "rewardedVideo" placement pays later, a Facebook interstitial pays 100 and the Unity default
	/// ad pays 50. With nothing ready, only loads are requested.
	/// </summary>
	public void ShowRewardedAd () {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;

		if (useFbRV && fbRewardedVads_script.isLoaded) {
			fbRewardedVads_script.ShowRewardedVideo ();
			OnCoinPurchaseCall.Invoke (150);
		} else if (Advertisement.IsReady ("rewardedVideo")) { 
			// This branch pays nothing here. HandleShowResult grants 150 only when the video
			// reports Finished.
			Advertisement.Show ("rewardedVideo", options);
			LoadFbRewardedVideo ();
			Debug.Log ("Unity Rewarded Chal Gai");
		} else if (useFbInter && fbInterads_script.isLoaded) {
			fbInterads_script.ShowInterstitial ();
			OnCoinPurchaseCall.Invoke (100);
			Debug.Log ("Fb iter Ad Chal Gya");
			LoadFbRewardedVideo ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			OnCoinPurchaseCall.Invoke (50);
			LoadFbRewardedVideo ();
			LoadFbInterstitial ();
			Debug.Log ("Unity Saada Ad Chal Gya");
		} else {
			Debug.Log ("Koi Ishtehaar Nai hy");
			LoadFbRewardedVideo ();
			LoadFbInterstitial ();
		}
	}

	IEnumerator TimerLoadFbAds (int val) {
		// WaitForSeconds runs on scaled time, so the reload waits while Time.timeScale is 0.
		yield return new WaitForSeconds (val);
		fbRewardedVads_script.LoadRewardedVideo ();
		fbInterads_script.LoadInterstitial ();
	}

	void HandleShowResult (ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed - Offer a reward to the player");
			OnCoinPurchaseCall.Invoke (150);
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show");
			break;
		}
	}
		
	public void showFbNativeAd () {
		// Only the newest copy is remembered, and that is the one hideFbNativeAd destroys.
		ObjFbNative = Instantiate (nativefbAd, nativefbAd.transform.position, Quaternion.identity) as GameObject;
	}

	public void hideFbNativeAd () {
		if (ObjFbNative != null) {
			Destroy (ObjFbNative);
		}
	}

	public void ChangeScene (int val) {
		// val is a scene build index.
		SceneManager.LoadScene (val);
	}
}
