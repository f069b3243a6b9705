using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The ads dialog that unlocks a locked sound or vibration by a rewarded video, and the interstitial
/// shown after a melody is chosen. Ads are single use, so each one shown is replaced by a new one.
/// </summary>
public class ADS : MonoBehaviour {

	public GameObject adsDialog;

	private const string interstitialId = "ca-app-pub-3940256099942544/1033173712";
	private const string rewardedId = "ca-app-pub-3940256099942544/5224354917";

	private InterstitialAd interstitial;
	private RewardedAd rewardedAd;
	private int adIndex;
	private string adType;

	void Start () {
		loadInterstitial ();
		loadRewarded ();
	}

	void loadInterstitial(){
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	void loadRewarded(){
		rewardedAd = new RewardedAd (rewardedId);
		rewardedAd.OnUserEarnedReward += onReward;
		rewardedAd.LoadAd (new AdRequest.Builder ().Build ());
	}

	/// <summary>
	/// Remembers the locked item, "sound" or "vibro", and asks whether to watch an ad for it.
	/// </summary>
	public static void startDial(int index, string type){
		ADS ads = FindObjectOfType<ADS> ();
		ads.adIndex = index;
		ads.adType = type;
		ads.adsDialog.SetActive (true);
	}

	public void btnYes(){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
		adsDialog.SetActive (false);
		if (rewardedAd.IsLoaded ()) {
			rewardedAd.Show ();
			loadRewarded ();
		}
	}

	public void btnNo(){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
		adsDialog.SetActive (false);
	}

	/// <summary>
	/// The reward unlocks the item under the keys pressOnbox reads.
	/// </summary>
	void onReward(object sender, Reward args){
		if (adType == "sound") {
			PlayerPrefs.SetInt ("SoundADIndex" + adIndex, 1);
		} else {
			PlayerPrefs.SetInt ("VibtoADIndex" + adIndex, 1);
		}
	}

	public void ShowINter(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			loadInterstitial ();
		}
	}
}
