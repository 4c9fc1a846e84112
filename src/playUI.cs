/*
 * Runs the in-level UI. It shows the instruction panel until press_ok sets isTime, and pausing
 * shows an ad and freezes timeScale. Scenes are loaded by build index: 3 for completion, 1 for the
 * menu and 2 for a restart. Completion is requested through the static is_comp_level flag, which
 * Update turns into a single delayed load.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;

public class playUI : MonoBehaviour 
{
	public GameObject pauseUI;
	public GameObject InstructionPannel;
	int val;
	/// <summary>
	/// Static flags shared with player: isTime is cleared at scene start and set once the
	/// instructions are dismissed. is_comp_level requests completion from outside.
	/// </summary>
	public static bool isTime=false;
	public static bool is_comp_level=false;

	// Use this for initialization
	void Awake()
	{
		InstructionPannel.SetActive (true);
	}
	void Start () 
	{

		Admob.Instance ().initAdmob(mainUI.banner,mainUI.inter);  
		Admob.Instance ().loadInterstitial();
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
		playUI.isTime = false;
		pauseUI.SetActive (false);
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The flag is cleared before scheduling, so each request schedules complete only once,
		// three seconds later.
		if (is_comp_level) {
			is_comp_level = false;
			Invoke ("complete", 3);
		}
	}

	public void pause()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if(Admob.Instance().isInterstitialReady())
		{
			Admob.Instance().showInterstitial();
		}

		// A timeScale of 0 halts time-scaled updates and physics until resume sets it back to 1.
		// Start also resets it because the value is global and survives scene loads.
		Time.timeScale = 0;
		pauseUI.SetActive (true);
	}

	public void resume()
	{
		
		Time.timeScale = 1;
		pauseUI.SetActive (false);
	}

	public void complete()
	{
		Application.LoadLevel (3);
	}

	public void menu()
	{
		Application.LoadLevel (1);
	}
	public void restart()
	{
		Application.LoadLevel (2);
	}
	public void rateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bridge.builder");
	}
	public void moreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
	public void tuk_tuk_Add()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.autorickshaw.driving");
	}
	public void changeControl()
	{


	}
	public void press_ok()
	{
		playUI.isTime = true;

		InstructionPannel.SetActive (false);

	}
}
