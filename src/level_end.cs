/*
 * Runs once when its scene starts and branches on level_handelling.is_complete. On success it
 * raises the saved highest level, scores the run from the saved time and soldier count, shows the
 * breakdown and adds the score to TotalCoins. On failure it only shows the coin total. It then
 * initialises AdMob, sets the Bg audio volume from the saved sound setting, and shows a Unity Ads
 * video, or a ready AdMob interstitial if no video is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;


public class level_end : MonoBehaviour {

	public GameObject levelComplete;
	public GameObject levelFail;
	private int i_totTime;
	private int i_totAnimals;
	private int i_tot;
	int i_allCoins;
	// Use this for initialization
	void Start () {
		
	   if(n_level_handelling.level_handelling.is_complete == true)
		{
			levelComplete.SetActive (true);
			levelFail.SetActive (false);

			unlock ();

			i_allCoins = PlayerPrefs.GetInt ("TotalCoins");
			// Time is worth 10 per second and soldiers 100 each, so 45 seconds left on a 5-soldier
			// level scores 450 + 500 = 950.
			i_totTime = PlayerPrefs.GetInt("TotalTime") * 10;
			i_totAnimals = PlayerPrefs.GetInt ("TotalAnimal") * 100;

			i_tot = i_totTime + i_totAnimals;

			GameObject.Find("t_time").GetComponent<Text>().text = "Time     : "  + i_totTime.ToString ("000");
			GameObject.Find("t_animals").GetComponent<Text>().text = "Soldiers : "  + i_totAnimals.ToString ("000");
			GameObject.Find("t_total").GetComponent<Text>().text = "Total    : "  + i_tot.ToString ("000");

			PlayerPrefs.SetInt("TotalCoins",i_tot + i_allCoins);
			GameObject.Find("Coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();

		}
		else
		{
			levelFail.SetActive (true);
			levelComplete.SetActive (false);

			GameObject.Find("Coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();

		}

		Admob.Instance().initAdmob(mainUI.banner,mainUI.inter);
		Admob.Instance().loadInterstitial();

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find ("Bg").GetComponent<AudioSource> ().volume = 0.0f;
		} else {
			GameObject.Find ("Bg").GetComponent<AudioSource> ().volume = 1.0f;
		}

		if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else
		{

			if(Admob.Instance().isInterstitialReady())
			{

				Admob.Instance().showInterstitial();


			}
		}

	}




	
	// Update is called once per frame
	void Update ()
	{

	}

	public void restart()
	{

			Application.LoadLevel(2);
	}

	public void next()
	{

			mainUI.isNotShowAdd = true;
			Application.LoadLevel (1);

	}
	public void menu()
	{

			Application.LoadLevel (1);

	}


	void unlock()
	{
	
		int i_high = PlayerPrefs.GetInt ("SelectLevel");

		int levelAchived = PlayerPrefs.GetInt ("HighestLevelA1");

		// HighestLevelA1 only grows. Finishing level 4 while it stands at 3 stores 4, and
		// replaying level 2 leaves it unchanged.
		if (i_high >= levelAchived + 1) {
			PlayerPrefs.SetInt ("HighestLevelA1", i_high);
		}


	}
}
