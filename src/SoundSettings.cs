/*
 * Drives a melody settings panel whose scrollbar picks a playback duration in milliseconds, stored
 * in PlayerPrefs "currentDur" as a fraction of "songDur". onChange writes the slider position
 * back, capping it at 5000 ms unless "soundState5sec" is 1, and the two switch methods flip
 * integer flags together with their On/Off labels. Update calls checkChange every frame, which
 * re-syncs the slider whenever "currentDur" differs from shownDur, so changes made by other code
 * or by stateSvitch5sec show up on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSettings : MonoBehaviour
{
    public Text nameSoundText;
    public Text timeText;
    public Scrollbar setTime;
    public Text onOff;
    public Text onOff2;

    private int timeMils;
    private int timeMax;
    private int timeCurrent;
    /// <summary>
    /// shownDur holds the last currentDur shown, so checkChange can tell when another script has
    /// changed it.
    /// </summary>
    float shownDur;
    /// <summary>
    /// The cap in milliseconds, applied while soundState5sec is 0.
    /// </summary>
    private int sec5time = 5000;

    public string millsToString(int milliseconds)
    {
        // Integer division truncates: 4999 gives "4 sec" and 5000 gives "5 sec".
        milliseconds = milliseconds / 1000;
        return milliseconds.ToString() + " sec";
    }

    private void Start()
    {
        timeMax = PlayerPrefs.GetInt("songDur", 0);
        shownDur = PlayerPrefs.GetInt("currentDur", 0);
        if (timeMax != 0)
        {
            timeCurrent = PlayerPrefs.GetInt("currentDur", 0);
            // The slider shows the played fraction of the song: timeCurrent 5000 and timeMax 30000
            // give 50 / 300 = 0.1667.
            setTime.value = (0.01f * timeCurrent) / (timeMax / 100);
   
            timeText.text = millsToString(timeCurrent);
        }
        else
        {
            setTime.value = 0.00f;
        
            timeText.text = "0 sec";
        }

        nameSoundText.text = PlayerPrefs.GetString("songName", Localizator.GetTextValue("NoSS"));

        if (PlayerPrefs.GetInt("soundState", 0) == 0)
        {
            onOff.text = Localizator.GetTextValue("BtnOff");
        }
        else
        {
            onOff.text = Localizator.GetTextValue("BtnOn");
        }

        // The label is inverted from the flag: 0 means the 5-second cap is on, so it shows "On".
        if (PlayerPrefs.GetInt("soundState5sec", 0) == 0)
        {
            onOff2.text = Localizator.GetTextValue("BtnOn");
        }
        else
        {
            onOff2.text = Localizator.GetTextValue("BtnOff");
        }
    }

    public void onChange()
    {
        timeMax = PlayerPrefs.GetInt("songDur", 0);
         
        if (timeMax != 0)
        {
            // The scrollbar value runs from 0 to 1, so 0.5 on a 30000 ms song gives 15000.
            timeCurrent = (int)(setTime.value * timeMax);

            if (PlayerPrefs.GetInt("soundState5sec", 0) == 1)
            {
                PlayerPrefs.SetInt("currentDur", timeCurrent);
                timeText.text = millsToString(timeCurrent);
            }
            else
            {
                if (timeCurrent <= sec5time)
                {
                    PlayerPrefs.SetInt("currentDur", timeCurrent);

                    timeText.text = millsToString(timeCurrent);
                }
                else if (timeCurrent > sec5time)
                {
                    // For example, 15000 exceeds 5000, so 5000 is stored and the slider snaps back
                    // to 0.1667.
                    PlayerPrefs.SetInt("currentDur", sec5time);
      
                    timeText.text = millsToString(sec5time);

                    // Moves the slider back to the 5-second position. This can call onChange
                    // again for the new position.
                    setTime.value = (0.01f * sec5time) / (timeMax / 100);
                }
            }
            // Recording the stored value here stops checkChange from moving the slider again on
            // the next frame.
            shownDur = PlayerPrefs.GetInt("currentDur", 0);
        }
        else
        {
            setTime.value = 0.00f;
           
            timeText.text = "0 sec";
        }
    }

    public void stateSvitch()
    {

        if (PlayerPrefs.GetInt("soundState", 0) == 0)
        {
            onOff.text = Localizator.GetTextValue("BtnOn");
            PlayerPrefs.SetInt("soundState", 1);
        }
        else
        {
            onOff.text = Localizator.GetTextValue("BtnOff");
            PlayerPrefs.SetInt("soundState", 0);
        }
    }

    public void stateSvitch5sec()
    {

        if (PlayerPrefs.GetInt("soundState5sec", 0) == 0)
        {
            onOff2.text = Localizator.GetTextValue("BtnOff");
            PlayerPrefs.SetInt("soundState5sec", 1);
        }
        else
        {
            onOff2.text = Localizator.GetTextValue("BtnOn");
            PlayerPrefs.SetInt("soundState5sec", 0);
            // Turning the cap back on clamps the stored duration. shownDur no longer matches, so
            // checkChange moves the slider on the next frame.
            if (PlayerPrefs.GetInt("currentDur", 0) > sec5time)
            {
                PlayerPrefs.SetInt("currentDur", sec5time);
            }
        }
    }

    public void checkChange()
    {
        if (shownDur != PlayerPrefs.GetInt("currentDur", 0))
        {
            timeCurrent = PlayerPrefs.GetInt("currentDur", 0);
            setTime.value = (0.01f * timeCurrent) / (timeMax / 100);
            shownDur = PlayerPrefs.GetInt("currentDur", 0);
        }
       
        nameSoundText.text = PlayerPrefs.GetString("songName", Localizator.GetTextValue("NoSS"));
    }

    private void Update()
    {
        checkChange();
    }
}
