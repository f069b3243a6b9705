using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a one-time rating prompt once a per-session counter reaches 3. Start resets
/// "DetectCountForSession" to 0 and arms the prompt only while "rateWindow" is still 0; Update then
/// polls the counter every frame. Both a star choice and an exit write "rateWindow" = 1, so the
/// prompt is not armed on later launches.
/// </summary>
public class Rate : MonoBehaviour {

	public GameObject rateWindow;
	public GameObject starWindow;
	public GameObject commentWindow;
	public GameObject thxWindow;

	public bool showRate;

	public Animator comment;
	void Start () {

		PlayerPrefs.SetInt ("DetectCountForSession",0);
		if (PlayerPrefs.GetInt ("rateWindow", 0) == 0) {
			showRate = true;
		}
	}
	
	void Update () {

		// Start has already written 0, so this fires only after the counter is raised to 3 or more
		// during this session.
		if (PlayerPrefs.GetInt ("DetectCountForSession", 1) >= 3 && showRate) {
			showRate = false;
			startRate ();
		}
	}

	public void startRate(){
		showRate = false;

		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
		rateWindow.SetActive (true);
		starWindow.SetActive (true);
	}

	/// <summary>
	/// exitState chooses which windows to close: 1 for the star step, 2 for the comment step, 3 for
	/// the thanks step. Any other value closes nothing but still marks the prompt as done.
	/// </summary>
	public void btnExit(int exitState){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();

		if (exitState == 1) {
			starWindow.SetActive (false);
			rateWindow.SetActive (false);

		} else if (exitState == 2) {
			starWindow.SetActive (false);
			commentWindow.SetActive (false);
			rateWindow.SetActive (false);

		} else if (exitState == 3) {
			starWindow.SetActive (false);
			commentWindow.SetActive (false);
			rateWindow.SetActive (false);
			thxWindow.SetActive (false);
		}
		PlayerPrefs.SetInt ("rateWindow", 1);
	}

	/// <summary>
	/// Enables the comment animator without writing "rateWindow"; commentEvent.onAnimationFin shows
	/// the thanks window when it is called.
	/// </summary>
	public void btnSend(){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
		starWindow.SetActive (false);
		comment.enabled = true;


	}

	/// <summary>
	/// A count above 3 shows the thanks window and opens this app's Play Store page built from
	/// Application.identifier; a lower count opens the comment window.
	/// </summary>
	public void presOnStar(int count){
		GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
		if (count > 3) {
			starWindow.SetActive (false);
			thxWindow.SetActive (true);
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		} else {
			starWindow.SetActive (false);
			commentWindow.SetActive (true);
		}
		PlayerPrefs.SetInt ("rateWindow", 1);
	}
}
