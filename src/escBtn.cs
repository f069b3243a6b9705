/*
 * Back navigation for the sound panels: press steps from the settings panel to the main one, or
 * from the chooser back to settings. activateEscBtn hides four main buttons and shows this object;
 * disactivateEscBtn reverses that and is called only when leaving settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class escBtn : MonoBehaviour
{
    public GameObject opnionBtn;
    public GameObject vibroBtn;
    public GameObject soundBtn;
    public GameObject volumeBtn;
    public GameObject soundMain;
    public GameObject soundSettings;
    public GameObject soundChose;
    public GameObject soundList;

    public void BroadcastExit()
    {
        press();
    }

    public void press()
    {
        if (soundSettings.active)
        {
            disactivateEscBtn();
            soundMain.SetActive(true);
            soundSettings.SetActive(false);
            soundChose.SetActive(false);
        }
        else if (soundChose.active)
        {
            soundMain.SetActive(false);
            soundSettings.SetActive(true);
            soundChose.SetActive(false);
            // Leaving the chooser destroys every row under soundList, so the list starts empty
            // when the chooser opens again. Unity's Destroy takes effect at the end of the frame.
            foreach (Transform child in soundList.transform)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void activateEscBtn()
    {
        opnionBtn.SetActive(false);
        vibroBtn.SetActive(false);
        soundBtn.SetActive(false);
        volumeBtn.SetActive(false);
        gameObject.SetActive(true);
    }
    public void disactivateEscBtn()
    {
        opnionBtn.SetActive(true);
        vibroBtn.SetActive(true);
        soundBtn.SetActive(true);
        volumeBtn.SetActive(true);
        gameObject.SetActive(false);
    }
}
