/*
 * A button that asks Native for more songs, then removes itself.
 */
using UnityEngine;

public class showMoreElement : MonoBehaviour
{
    public void btnShow()
    {
        FindObjectOfType<Native>().btnMoreSongs();
        Destroy(gameObject);
    }
}
