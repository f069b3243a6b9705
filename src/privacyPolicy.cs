using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows a privacy-policy window until it has been accepted once; Start hides it when "PP" is 1.
/// The accept button is enabled only while the toggle is on. The two hint animators alternate: the
/// checkbox hint runs while unchecked and the button hint while checked.
/// </summary>
public class privacyPolicy : MonoBehaviour {

	public GameObject ppWind;

	public Button acept;
	public Toggle pp;
	public Animator checkBoxAnim;
	public Animator aceptBtnAnim;

	void Start () {
		if (PlayerPrefs.GetInt ("PP", 0) == 1) {
			ppWind.SetActive (false);
		} 
	}
	 
	public void readPP(){
		Application.OpenURL ("http://privacy-policy.example/");
	}
		
	public void onChenge(){ 
		if (pp.isOn) {
			acept.interactable = true;
			checkBoxAnim.enabled = false;
			aceptBtnAnim.enabled = true;
		} else {
			acept.interactable = false;
			checkBoxAnim.enabled = true;
			aceptBtnAnim.enabled = false;
		}
	}

	public void btnAccept(){
		PlayerPrefs.SetInt ("PP", 1);
		gameObject.SetActive (false);
	}
	void Update () {
		
	}
}
