using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a volume slider and an on/off label in step with the saved keys "Volume" (default 1) and
/// "VolumeOn" (1 on, 0 off, default 1).
/// </summary>
public class autoChangeVolume : MonoBehaviour {

	public Slider volume;

	public Text onOff;
	public Text percent;

	public void onChange(){
		PlayerPrefs.SetFloat ("Volume", volume.value);
		// Shows the slider value as a rounded percent; for example, 0.456 displays as 46%.
		percent.text = Convert.ToInt32 (volume.value * 100) + "%";
	}

	/// <summary>
	/// Flips the saved flag and sets the label to match. Any stored value other than 0 counts as on
	/// and becomes 0.
	/// </summary>
	public void onOffState(){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();

		if (PlayerPrefs.GetInt ("VolumeOn", 1) == 0) {
			onOff.text = Localizator.GetTextValue ("BtnOn");
			PlayerPrefs.SetInt ("VolumeOn", 1);
		} else {
			onOff.text = Localizator.GetTextValue ("BtnOff");
			PlayerPrefs.SetInt ("VolumeOn", 0);
		}
	}
	
	void Start () {
		volume.value = PlayerPrefs.GetFloat ("Volume", 1f);
		percent.text = Convert.ToInt32 (volume.value * 100) + "%";

		if (PlayerPrefs.GetInt ("VolumeOn", 1) == 1) {
			onOff.text = Localizator.GetTextValue ("BtnOn");
		} else {
			onOff.text = Localizator.GetTextValue ("BtnOff");
		}
	}

	void Update () {
		
	}
}
