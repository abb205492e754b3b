/*
 * Fades in the splash logo and starts loading ads, then opens the main menu after two seconds or
 * on a mouse press, whichever comes first; Escape quits.
 */
using UnityEngine;
using System.Collections;

public class SpalshScreen : MonoBehaviour
{

    public GameObject logo;

    void Start()
    {
        Invoke("loadMenuLevel", 2);

        iTween.FadeTo(logo, 1, 1);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        StartCoroutine(LoadAds());
    }

    private IEnumerator LoadAds(){
        GoogleMobileAdsScript.CreateBanner();
        GoogleMobileAdsScript.RequestInterstitial();
        yield return new WaitForSeconds(3.0f);
        GoogleMobileAdsScript.ShowBanner();
    }


    /// <summary>
    /// Stops the menu loading more than once, since Update calls loadMenuLevel on every frame the
    /// button is held and the timer calls it too.
    /// </summary>
    bool isLoadMenu = false;

    private void loadMenuLevel()
    {
        if (isLoadMenu)
            return;
        isLoadMenu = true;
        Application.LoadLevelAsync("MainMenu");
    }

    void Update()
    {

        if (Input.GetKey(KeyCode.Mouse0))
        {
            loadMenuLevel();
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
