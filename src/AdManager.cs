/*
 * Shows a rewarded video through Unity Ads and reacts to how it ended. A finished view adds 500 to
 * the saved TotalCoins and updates the Coin_text label. A skip or a failure shows the rewarded
 * object, and RemoveRewardedVid hides it again 2.5 seconds later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{

    private string zone="rewardedVideo";
	public GameObject panel;
	public GameObject rewarded;
	public GameObject unlock;

    void Awake()
    {
        zone = "rewardedVideo";
    }


    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        Advertisement.Show(zone, options);
    }

    void AdCallbackhandler(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                // Example: a saved total of 1200 becomes 1700, and that value is written both to
                // the label and back to PlayerPrefs.
                int i_tot = PlayerPrefs.GetInt("TotalCoins");
                i_tot += 500;
                GameObject.Find("Coin_text").GetComponent<Text>().text = i_tot.ToString();
                PlayerPrefs.SetInt("TotalCoins", i_tot);
                break;

            case ShowResult.Skipped:

                rewarded.SetActive(true);
                Invoke("RemoveRewardedVid", 2.5f);

                break;
            case ShowResult.Failed:

                rewarded.SetActive(true);
                Invoke("RemoveRewardedVid", 2.5f);

                break;
        }
    }

    void RemoveRewardedVid()
    {
        rewarded.SetActive(false);
    }

}
