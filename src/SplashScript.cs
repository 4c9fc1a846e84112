using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        StartCoroutine(LoadMainMenu());

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoadMainMenu()
    {


        // A one-second delay keeps the splash visible before moving on.
        yield return new WaitForSeconds(1);
        // Loads whatever scene follows this one in build order, so the splash must stay just
        // before the menu.
        Application.LoadLevel(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }

}
