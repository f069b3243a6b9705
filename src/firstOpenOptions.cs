using UnityEngine;

/// <summary>
/// Enables the options hint animation until the options panel is opened for the first time.
/// </summary>
public class firstOpenOptions : MonoBehaviour {

	public Animator optionsAnim;

	void Awake () {
		if (PlayerPrefs.GetInt ("FirstOpenOptions", 0) == 0) {
			optionsAnim.enabled = true;
		}
	}

}
