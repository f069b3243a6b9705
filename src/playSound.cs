using UnityEngine;

/// <summary>
/// Plays the click clip on the assigned audio source, replacing whatever clip it held.
/// </summary>
public class playSound : MonoBehaviour {

	public AudioClip clic;
	public AudioSource playStation;

	public 	void playsoundonclic(){
		playStation.clip = clic;
		playStation.Play ();
	}
}
