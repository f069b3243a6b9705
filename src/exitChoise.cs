/*
 * Exit dialog that can close itself, send the app to the background, or quit; the first two play
 * the click sound from the object tagged "main".
 */
using UnityEngine;

public class exitChoise : MonoBehaviour
{
    public void btnX()
    {
        GameObject.FindGameObjectWithTag("main").GetComponent<playSound>().playsoundonclic();
        gameObject.SetActive(false);
    }

    public void btnMin()
    {
        GameObject.FindGameObjectWithTag("main").GetComponent<playSound>().playsoundonclic();
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Android-only: calls the activity's moveTaskToBack through JNI.
        activity.Call<bool>("moveTaskToBack", true);
    }

    public void btnExit()
    {
        Application.Quit();
    }
}
