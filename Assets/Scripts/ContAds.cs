using UnityEngine;

/// <summary>
/// Requests ads from asliAdsController by raising OnAdsCall: 2 shows the native overlay and 3
/// hides it.
/// </summary>
public class ContAds : MonoBehaviour {

	public delegate void OnAdsCallEvent (int adsType);
	public static event OnAdsCallEvent OnAdsCall;

	void NativeShow () {
		OnAdsCall (2);
	}

	void NativeHide () {
		OnAdsCall (3);
	}
}
