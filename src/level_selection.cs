/*
 * Gates the level buttons on the saved HighestLevelA1 progress. When an unlocked level is picked,
 * it stores the level number in SelectLevel, shows an ad and the loading panel, and loads scene
 * index 2 five seconds later. Start prepares the AdMob interstitial using the IDs held in mainUI's
 * static fields. mainUI calls setBtn again after a vehicle is chosen.
 */
using UnityEngine;

using UnityEngine.Advertisements;
using admob;
using UnityEngine.UI;


public class level_selection : MonoBehaviour {

	public GameObject loading;
	public GameObject vehicle_sel;
	public GameObject level_sel;
	public GameObject enviroment;
	public GameObject[] button;
	int hlA1,hlA2,hlA3,hlA4,hlA5,hlA6;

	// Use this for initialization
	void Start () 
	{

		Admob.Instance ().initAdmob(mainUI.banner,mainUI.inter); 
		Admob.Instance ().loadInterstitial();
		setBtn ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Enables all nine buttons, then disables every button from index HighestLevelA1 onward. With
	/// a saved value of 3, buttons 0 to 2 stay usable and 3 to 8 are locked. With nothing saved
	/// (read as 0), all nine are locked.
	/// </summary>
	public void setBtn()
	{
		for(int i=0;i<9;i++)
		{
			button [i].GetComponent<Button> ().interactable = true;
		}
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		for(int i=hlA1;i<9;i++)
		{
			button [i].GetComponent<Button> ().interactable = false;
		}
	}
	public void level1()
	{
		PlayerPrefs.SetInt ("SelectLevel",1);
		common ();

	}

	/// <summary>
	/// Each levelN writes SelectLevel before its check, even if the level stays locked. The load
	/// goes on only when HighestLevelA1 is at least N - 1, so a saved 4 lets levels 1 to 5 through.
	/// </summary>
	public void level2()
	{
		PlayerPrefs.SetInt ("SelectLevel", 2);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=1)
		{
			common ();
		}

	}

	public void level3()
	{
		PlayerPrefs.SetInt ("SelectLevel", 3);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=2)
		{
			common ();
		}
	}

	public void level4()
	{
		PlayerPrefs.SetInt ("SelectLevel", 4);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=3)
		{
			common ();
		}
			
	}

	public void level5()
	{
		PlayerPrefs.SetInt ("SelectLevel", 5);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=4)
		{
			common ();
		}
	}

	public void level6()
	{
		PlayerPrefs.SetInt ("SelectLevel", 6);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=5)
		{
			common ();
		}
	}

	public void level7()
	{
		PlayerPrefs.SetInt ("SelectLevel", 7);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=6)
		{
			common ();
		}
	}

	public void level8()
	{
		PlayerPrefs.SetInt ("SelectLevel", 8);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=7)
		{
			common ();
		}
	}


	public void level9()
	{
		PlayerPrefs.SetInt ("SelectLevel", 9);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=8)
		{
			common ();
		}

	}
	public void level10()
	{
		PlayerPrefs.SetInt ("SelectLevel", 10);
		hlA1= PlayerPrefs.GetInt("HighestLevelA1");
		if(hlA1>=9)
		{
			common ();
		}
	}
	public void level11()
	{
		
	}

	public void level12()
	{
		
	}

	public void level13()
	{
		
	}

	public void level14()
	{
		
	}

	public void level15()
	{
		
	}






	/// <summary>
	/// The Unity Ads video is tried first and the AdMob interstitial is the fallback. The
	/// five-second delayed load is scheduled whichever ad shows, or if none does.
	/// </summary>
	void common()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
		level_sel.SetActive (false);
		loading.SetActive (true);

		if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if(Admob.Instance().isInterstitialReady())
		{
			Admob.Instance().showInterstitial();
		}

		Invoke ("loadNext", 5f);
	}

	void loadNext()
	{
		Application.LoadLevel(2);
	}
	
}
