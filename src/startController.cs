using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the first Start after "HasGame" is 1, unlocks vibrations 2–3 and sounds 3–6, then sets
/// "HasGame" to 2 so this runs once. It sets "ReadytoReact" to 1 on every Start.
/// </summary>
public class startController : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetInt ("HasGame", 0) == 1) {
			PlayerPrefs.SetInt ("HasGame", 2);
			PlayerPrefs.SetInt ("VibtoADIndex2", 1);
			PlayerPrefs.SetInt ("VibtoADIndex3", 1);
			PlayerPrefs.SetInt ("SoundADIndex3", 1);
			PlayerPrefs.SetInt ("SoundADIndex4", 1);
			PlayerPrefs.SetInt ("SoundADIndex5", 1);
			PlayerPrefs.SetInt ("SoundADIndex6", 1);
		}
		PlayerPrefs.SetInt ("ReadytoReact", 1);
		
	}
	void Update () {
		
	}
}
