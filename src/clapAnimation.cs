/*
 * The first playOpen sets the Animator flag "isOpen"; a second call while it is open launches a
 * store URL built from the app identifier plus a suffix. playClose clears the flag.
 */
using UnityEngine;

public class clapAnimation : MonoBehaviour
{
    public Animator clapAnimator_;

    public void playOpen()
    {
        if (clapAnimator_.GetBool("isOpen"))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" +
                                Application.identifier + "clap");
        }
        else
        {
            clapAnimator_.SetBool("isOpen", true);
        }
    }

    public void playClose()
    {
        clapAnimator_.SetBool("isOpen", false);
    }
}
