using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Highlights a sound tile whose index matches the saved "SoundIndex" (default 1) with 1.33× height
/// and white text; other tiles get their original size and grey text. Start captures the original
/// size first, and Update repeats the check every frame so a new selection shows at once. Scaling
/// always from the captured size stops the tile from growing each frame, so a height of 100 stays
/// 133.
/// </summary>
public class soundBox : MonoBehaviour {

	public int index;
	public Vector2 defoltSize;

	
	void Start () {
		defoltSize = gameObject.GetComponent<RectTransform> ().sizeDelta;
		if (index == PlayerPrefs.GetInt ("SoundIndex", 1)) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (defoltSize.x, defoltSize.y * 1.33f);
			gameObject.GetComponent<Text> ().color = Color.white;

		} else {
			gameObject.GetComponent<RectTransform> ().sizeDelta = defoltSize;
			gameObject.GetComponent<Text> ().color = new Color (0.698f, 0.698f, 0.698f, 1);
		}
	}
	
	void Update () {
		if (index == PlayerPrefs.GetInt ("SoundIndex", 1)) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (defoltSize.x, defoltSize.y * 1.33f);
			gameObject.GetComponent<Text> ().color = Color.white;

		} else {
			gameObject.GetComponent<RectTransform> ().sizeDelta = defoltSize;
			gameObject.GetComponent<Text> ().color = new Color (0.698f, 0.698f, 0.698f, 1);
		}
	}
}
