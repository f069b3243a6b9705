using UnityEngine;

/// <summary>
/// At the end of the comment window's animation, shows the thanks window, recenters this window,
/// hides it and disables its animator.
/// </summary>
public class commentEvent : MonoBehaviour {
	public GameObject thxWind;
	public void onAnimationFin(){
		thxWind.SetActive (true);
		GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
		gameObject.SetActive (false);
		GetComponent<Animator> ().enabled = false;
	
	}
}
