/*
 * Static bridge to an Android Java helper object, plus a scene component that lists entries from
 * the helper's song list in pages of 30. startNative must run before any other static call,
 * because each of them calls methods on helper, which is null until then. btnTest starts a listing
 * and btnMoreSongs continues it, sharing the countdown in stackSize. Awake, OnApplicationPause and
 * OnDestroy write "UnityActive" so the foreground state can be read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Native : MonoBehaviour {

	public Text test;
	public GameObject testChild;
	public GameObject testParrent;
	public static AndroidJavaObject helper = null;
	public static AndroidJavaClass unityPlayer;
	private static AndroidJavaObject m_Activity;
	public static AndroidJavaObject activityContext = null;

	public GameObject prefabSohwMoreBtn;
	/// <summary>
	/// stackSize counts the entries not yet shown; size is the total that btnTest read.
	/// </summary>
	int stackSize;
	int size;
	int currenSongID;


	/// <summary>
	/// Looks up the current Unity activity on the first call and returns the cached object on later
	/// calls.
	/// </summary>
	static AndroidJavaObject GetActivity()
	{
		if (m_Activity == null)
		{
			AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			m_Activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
		return m_Activity;
	}

	public static void startNative () {
		GetActivity ();
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		// Both arguments passed to InitSounds come from the same currentActivity static field.
		helper = new AndroidJavaObject("com.solrevex.whistle.Helper");
		helper.Call("InitSounds",activityContext,m_Activity); 
	}
		
	public static void playSound(int index){
		helper.Call("playSound",index); 
	}
	public static void PlaySoundCustom(int index){
		helper.Call("PlaySound",index); 
	}
	public static void SaveSoundCustom(int index){
		helper.Call("SaveSound",index); 
	}
	public static void onSrv(){
		helper.Call("On"); 
	}

	public static void offSrv(){
		helper.Call("Off");
	}

	public static bool checkSrv(){
	return	helper.Call<bool>("isMyServiceRunning");
	}
	public static long getSizeSong(int index){
		return	helper.Call<long>("getTime",index);
	}
	
	public static int getSizeArray(){
		return	helper.Call<int>("getSongList");
	}
	public static string getNameByID(int index){
		return	helper.Call<string>("getName",index);
	}

	public static string getDateByID(int index){
		return	helper.Call<string>("getDate",index);
	}

	void Start () {
		
	}

	/// <summary>
	/// Continues from where the last call stopped, showing up to 30 more rows. If btnTest has not
	/// run yet, stackSize is 0 and nothing is added.
	/// </summary>
	public void btnMoreSongs(){
		int count = 30;
		while (count != 0 && stackSize != 0) {
			GameObject row = Instantiate(testChild, testParrent.transform);
			row.GetComponent<soundEl> ().getInf (size - stackSize);
			count--;
			stackSize--;

		}

		if (count == 0 && stackSize > 0) {
			Instantiate (prefabSohwMoreBtn, testParrent.transform);
		}
	}

	/// <summary>
	/// Reads the count once, resets the countdown, then builds up to 30 rows. Row indices count up
	/// from 0 as size - stackSize; for example, size 45 gives rows 0–29 here and 30–44 from
	/// btnMoreSongs. A show-more button appears only when all 30 slots were used and entries
	/// remain, so exactly 30 entries add no button.
	/// </summary>
	public void btnTest(){
		size = getSizeArray ();
		stackSize = size;


		int count = 30;
		while (count != 0 && stackSize != 0) {
			GameObject row = Instantiate(testChild, testParrent.transform);
			row.GetComponent<soundEl> ().getInf (size - stackSize);
			count--;
			stackSize--;

		}

		if (count == 0 && stackSize > 0) {
			Instantiate (prefabSohwMoreBtn, testParrent.transform);
		}
	}

	void Awake () {
		PlayerPrefs.SetInt ("UnityActive", 1);
	}

	/// <summary>
	/// "UnityActive" stays 0 while paused or destroyed and 1 while in the foreground.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			PlayerPrefs.SetInt ("UnityActive", 0);
		} else {
			PlayerPrefs.SetInt ("UnityActive", 1);
		}
	}
	void OnDestroy(){
		PlayerPrefs.SetInt ("UnityActive", 0);
	}
		

	void Update () {
		
	}
}
