/*
 * Keeps a single ads object alive across scene loads, replacing and destroying any earlier one's
 * object, and shows interstitials from either network.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	void Awake () {
		if (Instance != null) Destroy (Instance.gameObject);
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowHeyzappadd () {
		HZInterstitialAd.Show ();
	}

	public void ShowUnityAdd () {
		Advertisement.Show ();
	}
}
