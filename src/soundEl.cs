using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// One row in the melody list. songIndex is the song index given by getInf.
/// </summary>
public class soundEl : MonoBehaviour
{
    public Text name;
    private int songIndex;

    public void getInf(int index)
    {
        songIndex = index;
        name.text = Native.getNameByID(index);
    }

    /// <summary>
    /// Order matters. The choice is saved before the panel closes and the settings refresh, so
    /// checkChange reads the new values.
    /// </summary>
    public void saveChoise()
    {
        Native.SaveSoundCustom(songIndex);
        FindObjectOfType<escBtn>().BroadcastExit();
        FindObjectOfType<SoundSettings>().checkChange();
        FindObjectOfType<ADS>().ShowINter();

    }

    public void playChoise()
    {
        Native.PlaySoundCustom(songIndex);
    }
}
