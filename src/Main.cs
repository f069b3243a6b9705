/*
 * Drives the main screen: an on/off switch for the native helper and an options panel with three
 * sub-layers (volume, sound, vibration). The saved PlayerPrefs key "onOff" holds the switch state,
 * 1 for off and 2 for on. Start applies it, pressOnStart flips it once microphone access is
 * granted, and Update forces the switch off when "onOff" reads 1 while the static flag still says
 * on. OnSrv and OffSrv keep the static stateSrv flag in step with the native calls. Every button
 * handler plays the click through the playSound component on the object tagged "main".
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour {

	public Text Btn1;
	public Text Btn2;
	public GameObject loadingObj;
	public GameObject start1;
	public GameObject start2;
	public GameObject start3;
	public Button startBtn;
	public GameObject canvas;

	/// <summary>
	/// Static, so it keeps its value across scene loads within one run. It is true after OnSrv and
	/// false after OffSrv.
	/// </summary>
	private static bool stateSrv;

	public GameObject options;
	public GameObject optionsBtn;
	public Sprite optionsSpriteon;
	public Sprite optionsSpriteoff;
	public GameObject vibroLayer;
	public GameObject soundLayer;
	public GameObject volumeLayer;

	public GameObject exitWind;

	private bool optionState;
	public Animator btnOptionsAnim;
	private bool volumeBtnState;
	private bool soundBtnState;
	private bool vibroBtnState;

	void Start () {

		// Scales the UI against a 1280-pixel reference height, so a 1920-pixel-tall screen gives a
		// factor of 1.5.
		canvas.GetComponent<CanvasScaler> ().scaleFactor = Screen.height / 1280F;

		// Must run before OnSrv or OffSrv below, because both call into the helper object that
		// startNative creates.
		Native.startNative ();
		// A missing key defaults to 1, so the first launch starts with the switch off.
		if (PlayerPrefs.GetInt ("onOff", 1) == 1) {
			stateSrv = false;
			OffSrv ();
		} else {
			stateSrv = true;
			OnSrv ();
		}
	}
		
	/// <summary>
	/// Asks for microphone access. All three callbacks are empty, so a grant only takes effect on
	/// the next pressOnStart.
	/// </summary>
	public void  RequestPermission(){

		UniAndroidPermission.RequestPermission(AndroidPermission.RECORD_AUDIO
			,OnAllow,OnDeny,OnDenyAndNeverAskAgain);

	}

	void OnAllow(){
		
	}

	void OnDeny(){

	}

	void OnDenyAndNeverAskAgain(){

	}

	/// <summary>
	/// Toggles only when recording is already permitted; otherwise it asks for permission and
	/// changes nothing. Saving "onOff" here is what lets Start restore the same state on the next
	/// launch.
	/// </summary>
	public void pressOnStart(){
		if (UniAndroidPermission.IsPermitted (AndroidPermission.RECORD_AUDIO)) {
			if (stateSrv) {
				GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
				PlayerPrefs.SetInt ("onOff", 1);
				OffSrv ();
			} else {
				GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
				PlayerPrefs.SetInt ("onOff", 2);
				OnSrv ();
			}
		} else {
			RequestPermission ();
		}
	}

	/// <summary>
	/// Disables the start button and shows the loading and start objects. Nothing in this class
	/// re-enables the button; sheckSrv re-enables the button it is given once Native.checkSrv
	/// reports true.
	/// </summary>
	public void loading(){
		

		PlayerPrefs.SetInt ("checksrv", 1);
	

		startBtn.interactable = false;
		loadingObj.SetActive (true);
		start1.SetActive (true);
		start2.SetActive (true);
		start3.SetActive (true);
	}


	/// <summary>
	/// Any Escape press, which is the Android back button, opens the exit window; nothing here
	/// closes it.
	/// </summary>
	public void LateUpdate(){

		
			if (Input.GetKeyDown (KeyCode.Escape)) {
				exitWind.SetActive (true);
			}

	}

	/// <summary>
	/// Polls every frame so that a 1 written to "onOff" elsewhere also switches off here. The
	/// stateSrv check limits this to one OffSrv call instead of one per frame.
	/// </summary>
	public void Update(){
		if (PlayerPrefs.GetInt ("onOff", 1) == 1 && stateSrv) {
			OffSrv ();
		} 
	}

	public void OnSrv(){
		loading ();
		Native.onSrv ();
		stateSrv = true;
	}

	/// <summary>
	/// Hides the three start objects and resets both labels from the localizer before stopping the
	/// helper. startBtn is left as it was.
	/// </summary>
	public void OffSrv(){

		start1.SetActive (false);
		start2.SetActive (false);
		start3.SetActive (false);
		
		Btn2.text = Localizator.GetTextValue ("BtnAct");
		Btn1.text = Localizator.GetTextValue ("BtnInact");

		Native.offSrv ();
		stateSrv = false;
	}

	/// <summary>
	/// The first open stops the hint animation for good through "FirstOpenOptions", which
	/// firstOpenOptions also reads in Awake. Closing the panel also closes all three sub-layers and
	/// clears their flags, so the panel reopens with none selected.
	/// </summary>
	public void btnOptions(){
		
		if (PlayerPrefs.GetInt ("FirstOpenOptions", 0) == 0) {
			btnOptionsAnim.enabled = false;
			PlayerPrefs.SetInt ("FirstOpenOptions", 1);
		}

		if (optionState) {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			options.SetActive (false);
			soundLayer.SetActive (false);
			vibroLayer.SetActive (false);
			volumeLayer.SetActive (false);
			soundBtnState = false;
			vibroBtnState = false;
			volumeBtnState = false;
			optionsBtn.GetComponent<Image> ().sprite = optionsSpriteon;
			optionState = false;
		} else {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			options.SetActive (true);
			optionsBtn.GetComponent<Image> ().sprite = optionsSpriteoff;
			optionState = true;
		}
	}

	/// <summary>
	/// All three layer buttons below follow one pattern. Pressing the open layer closes it;
	/// pressing a closed layer opens it and closes and clears the other two, so at most one layer
	/// shows at a time.
	/// </summary>
	public void BtnVolume(){

		if (volumeBtnState) {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			volumeBtnState = !volumeBtnState;
			volumeLayer.SetActive (false);
		} else {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			volumeBtnState = !volumeBtnState;
			vibroBtnState = false;
			soundBtnState = false;
			soundLayer.SetActive (false);
			vibroLayer.SetActive (false);
			volumeLayer.SetActive (true);
		}
	}

	public void Btnsound(){
		
		if (soundBtnState) {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			soundBtnState = !soundBtnState;
			soundLayer.SetActive (false);
		} else {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			soundBtnState = !soundBtnState;
			vibroBtnState = false;
			volumeBtnState = false;
			soundLayer.SetActive (true);
			volumeLayer.SetActive (false);
			vibroLayer.SetActive (false);
		}
	}

	public void Btnvibro(){

		if (vibroBtnState) {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			vibroBtnState = !vibroBtnState;
			vibroLayer.SetActive (false);
		} else {
			GameObject.FindGameObjectWithTag ("main").GetComponent<playSound> ().playsoundonclic ();
			vibroBtnState = !vibroBtnState;
			soundBtnState = false;
			volumeBtnState = false;
			soundLayer.SetActive (false);
			volumeLayer.SetActive (false);
			vibroLayer.SetActive (true);
		}
	}
}
