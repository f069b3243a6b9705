using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, polls Native.checkSrv once per second. When it reports true, it swaps both
/// labels, re-enables the button and disables itself, which stops the polling; OnEnable restarts
/// the timer.
/// </summary>
public class sheckSrv : MonoBehaviour {

	public Text btn1;
	public Text btn2;

	public Button onoff;
	private float time;

	private void OnEnable(){
		time = 0;
	}

	void Update () {
		
		time += Time.deltaTime;
		if (time >= 1) {
			time -= 1;
			if (Native.checkSrv ()) {
				btn2.text = Localizator.GetTextValue ("BtnInact");
				btn1.text = Localizator.GetTextValue ("BtnAct");
				onoff.interactable = true;
				gameObject.SetActive (false);
			}
		}
	}
}
