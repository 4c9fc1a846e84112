/*
 * Runs the main menu scene. Start sets the ad unit IDs that later scenes read from static fields
 * and grants starting coins once. It then either opens level selection at once or shows the
 * loading panel and opens the main menu six seconds later. Sound state is kept in the saved Sound
 * key and the soundVal field, which Start and the toggle keep in step. Buttons switch between the
 * menu, level selection, vehicle shop and quit panel, and a vehicle choice loads scene index 1
 * after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;

public class mainUI : MonoBehaviour 
{	

	/// <summary>
	/// Static so that level_selection and playUI, in later scenes, can pass the same IDs to
	/// initAdmob; they are only assigned in Start.
	/// </summary>
	public static string banner=null;
	public static string inter;
	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject loading;
	public GameObject quitPannel;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject videoAddPanel;
	public GameObject animalSelection;
	public GameObject coin_bar;
	/// <summary>
	/// When true, the next Start skips the loading delay and opens level selection directly, then
	/// clears the flag so this happens once per setting.
	/// </summary>
	public static bool isNotShowAdd;
	/// <summary>
	/// 0 while sound is on and 1 while it is off; sound_on reads it to decide which way to toggle.
	/// </summary>
	int soundVal;
	/// <summary>
	/// Static, so it stays true across scene loads: only the first Start in a run forces sound on,
	/// and later ones restore the saved Sound key.
	/// </summary>
	public static bool is_music;
	string body = "Download and The most thrilling 3D game with realistic effect. It contains Beautiful  HD environment with Easy and smooth controls of differnet kind of gun and shoot the enemy https://play.google.com/store/apps/details?id=com.example.action.commando.fps";
	// Use this for initialization

	void Start () 
	{
		coin_bar.SetActive (false);
		GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
		Advertisement.Initialize("UNITY_ADS_GAME_ID");
		banner="ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		inter="ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

		Admob.Instance ().initAdmob(banner,inter); 
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
		Admob.Instance ().loadInterstitial();

		// StartCoin acts as a once-only marker: the first run finds 0, sets it to 1 and stores
		// 1000 TotalCoins, and later runs leave the balance alone.
		if(PlayerPrefs.GetInt("StartCoin")==0)
		{
			PlayerPrefs.SetInt("StartCoin",1);
			PlayerPrefs.SetInt("TotalCoins",1000);
		}

		soundVal = 0;
		soundOn.SetActive (true);
		soundOff.SetActive (false);
		quitPannel.SetActive (false);
		Time.timeScale = 1;
		mainMenu.SetActive (false);

		if(isNotShowAdd)
		{
			
			coin_bar.SetActive(true);
			GameObject.Find ("Coin_text").GetComponent <Text> ().text =PlayerPrefs.GetInt("TotalCoins").ToString();

			isNotShowAdd = false;
			levelSelection.SetActive(true);
			loading.SetActive (false);
		}
		else
		{
		Invoke ("showAdd", 1);
		loading.SetActive (true);
		levelSelection.SetActive (false);
		Invoke ("showMenu", 6);
		}
		if (is_music == false) {
			is_music = true;
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
			PlayerPrefs.SetInt ("Sound", 1);
		} else if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 0;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			soundVal = 1;
		} else {
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			soundVal = 0;
		}
	}

	void showAdd()
	{
	}

	void showMenu()
	{
		loading.SetActive (false);
		mainMenu.SetActive (true);
		coin_bar.SetActive(true);
		GameObject.Find ("Coin_text").GetComponent <Text> ().text =PlayerPrefs.GetInt("TotalCoins").ToString();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Play()
	{
		clickSound ();
		mainMenu.SetActive(false);
		levelSelection.SetActive(true);
	}

	public void rate_us()
	{
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.action.commando.fps");
	}

	public void more_games()
	{
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

	public void share()
	{
		clickSound ();
		// Builds an Android ACTION_SEND text intent carrying body and starts it through a chooser
		// titled Share Via on the current Unity activity, using Android Java interop.
		AndroidJavaClass intentClass=new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject =new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction",intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType","text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra",intentClass.GetStatic<string> ("EXTRA_TEXT"),body);
		AndroidJavaClass unity=new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity =unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser= intentClass.CallStatic<AndroidJavaObject>("createChooser",intentObject,"Share Via");
		currentActivity.Call ("startActivity",chooser);
	}
	public void sound_on()
	{
		clickSound ();

		if (soundVal == 0) {
			PlayerPrefs.SetInt ("Sound", 0);
			soundVal = 1;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 0;
		} else {
			PlayerPrefs.SetInt ("Sound", 1);
			soundVal = 0;
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
		}
	}

	public void shop()
	{
		GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
		GameObject.Find ("VehicleSelection").GetComponent<Canvas> ().enabled = true;
	}

	public void backFromShop()
	{
		GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
		GameObject.Find ("VehicleSelection").GetComponent<Canvas> ().enabled = false;
	}

	/// <summary>
	/// Saves the chosen index under VehicleSelection, which player uses as an index into its guns
	/// array. It then refreshes the level buttons on the level_selection component of the object
	/// named GameObject.
	/// </summary>
	public void select_animal(int n)
	{
		PlayerPrefs.SetInt ("VehicleSelection", n);
		levelSelection.SetActive(true);
		animalSelection.SetActive(false);
		GameObject.Find ("GameObject").GetComponent<level_selection> ().setBtn ();
	}

	public void backFromLevlSel()
	{
		clickSound ();
		levelSelection.SetActive (false);
		loading.SetActive (false);
		mainMenu.SetActive (true);
	}

	public void backFromVehicleSel()
	{
		clickSound ();
		levelSelection.SetActive (true);
		GameObject.Find ("VehicleSelection").GetComponent <Canvas> ().enabled = false;
	}

	/// <summary>
	/// This loadNext loads scene index 1, whereas the one in level_selection loads index 2.
	/// </summary>
	public void VehicleSelSelect()
	{
		loading.SetActive (true);
		Invoke ("loadNext", 5f);
	}

	void loadNext()
	{
		Application.LoadLevel (1);

	}
	public void quit()
	{
		clickSound ();
		quitPannel.SetActive (true);
	}
	public void yes()
	{
		clickSound ();
		Application.Quit ();
	}

	public void no()
	{
		clickSound ();
		quitPannel.SetActive (false);
	}

	/// <summary>
	/// Plays the click only when the saved Sound key is exactly 1, so a key that was never saved
	/// (read as 0) stays silent.
	/// </summary>
	void clickSound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}





}
