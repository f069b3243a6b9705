/*
 * At Start, fills the sibling Text with the upper-cased string for key, plus a space and num when
 * num is set (for example "STATUS 2"); an empty key leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
    public string key;
    public string num;

    void Start()
    {
        if (!key.Equals(string.Empty) && num.Equals(string.Empty))
        {
            GetComponent<Text>().text = Localizator.GetTextValue(key);
        }
        else if (!key.Equals(string.Empty) && !num.Equals(string.Empty))
        {
            GetComponent<Text>().text = Localizator.GetTextValue(key)+" "+ num;
        }
    }

    public void setKey(string key)
    {
        GetComponent<Text>().text = Localizator.GetTextValue(key);
    }
}
