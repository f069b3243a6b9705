using UnityEngine;

/// <summary>
/// Handles taps on sound, custom-sound and vibration tiles, sending locked items to ADS.startDial.
/// Sounds below 3 and vibrations below 2 are always free; the others unlock when "SoundADIndex{n}"
/// or "VibtoADIndex{n}" is 1. A free sound is saved as "SoundIndex" and played through the native
/// helper only while checkSrv reports it running. Custom sounds always need their unlock key.
/// Vibration 0, or tapping the selected vibration again, resets to index 0 with "vibrate" 1; a new
/// choice stores its index with "vibrate" 2.
/// </summary>
public class pressOnbox : MonoBehaviour {

	public GameObject customController;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void PressOnSound(int index){
		
			if (index < 3 || PlayerPrefs.GetInt ("SoundADIndex" + index, 0) == 1) {
				PlayerPrefs.SetInt ("SoundIndex", index);
				if (Native.checkSrv ()) {
					Native.playSound (index);
				} else {
					GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
				}
			
			} else {
				GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
				ADS.startDial(index, "sound");

			}
	}

	public void PressOnCustomSound(int index){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();

		if (PlayerPrefs.GetInt ("SoundADIndex" + index, 0) == 1) {
			customController.GetComponent<customSoundController>().btnOpenMenue();
		} else {
			ADS.startDial(index, "sound");
		}
	}

	public void PressOnVibro(int index){
		if (index < 2 || PlayerPrefs.GetInt ("VibtoADIndex" + index, 0) == 1) {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			int selectedVibro = PlayerPrefs.GetInt ("VibrationIndex", 0);

			if (index == 0) {
				PlayerPrefs.SetInt ("vibrate", 1);
				PlayerPrefs.SetInt ("VibrationIndex", 0);
			} else {
				if (selectedVibro == index) {
					PlayerPrefs.SetInt ("vibrate", 1);
					PlayerPrefs.SetInt ("VibrationIndex", 0);
				} else {
					PlayerPrefs.SetInt ("vibrate", 2);
					PlayerPrefs.SetInt ("VibrationIndex", index);
				}
			}
		
		} else {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			ADS.startDial(index, "vibro");

		}
	}
}
