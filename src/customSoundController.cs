/*
 * Switches among three sound windows. btnOpenMenue shows the second one; btnChangeMelody shows the
 * third and calls Native.btnTest on the main canvas, but only once external-storage read
 * permission is granted. Both show the escape button through escBtn.activateEscBtn.
 */
using UnityEngine;

public class customSoundController : MonoBehaviour
{
    public GameObject sounWind1;
    public GameObject sounWind2;
    public GameObject sounWind3;
    public GameObject mainCanvas;

    public GameObject exitBtnM;

    public void btnOpenMenue()
    {
        sounWind1.SetActive(false);
        sounWind2.SetActive(true);
        sounWind3.SetActive(false);
        exitBtnM.GetComponent<escBtn>().activateEscBtn();
    }
    public void RequestPermission()
    {
        UniAndroidPermission.RequestPermission(AndroidPermission.READ_EXTERNAL_STORAGE,
            OnAllow, OnDeny, OnDenyAndNeverAskAgain);
    }
    private void OnAllow()
    {
       
    }
    private void OnDeny()
    {
        
    }
    private void OnDenyAndNeverAskAgain()
    {
     
    }
    public void btnChangeMelody()
    {
        // Without permission this only asks for it. The permission callbacks are empty, so after
        // granting, the user must press the button again to open the window.
        if (UniAndroidPermission.IsPermitted(AndroidPermission.READ_EXTERNAL_STORAGE))
        {
            exitBtnM.GetComponent<escBtn>().activateEscBtn();
            sounWind1.SetActive(false);
            sounWind2.SetActive(false);
            sounWind3.SetActive(true);
            mainCanvas.GetComponent<Native>().btnTest();
        }
        else
        {RequestPermission();}
    }

    public void btnExit()
    {
       
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
