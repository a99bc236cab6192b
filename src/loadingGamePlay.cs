/*
 * Fills a loading slider at loadTime units per second. At 0.6 it shows an interstitial ad once and
 * requests the next one. At 0.95 it loads LS-1, LS-2 or LS-3 according to the stored Level, which
 * defaults to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingGamePlay : MonoBehaviour
{
    public Slider loadSlider;

    public float loadTime;

    int lvl;

    bool once;

    void Start()
    {
        loadSlider.value = 0;
        once = false;

        GoogleMobileAdsScript.Instance.RequestInterstitial();

        lvl = PlayerPrefs.GetInt("Level", 1);
    }
    void Update()
    {

        // Example: with loadTime 0.5, the slider reaches 0.6 after 1.2 seconds and 0.95 after 1.9
        // seconds.
        loadSlider.value += Time.deltaTime * loadTime;

        if (loadSlider.value >= 0.95f)
        {
            // A level in none of the three lists, such as 0 or 24, loads no scene, and Update
            // keeps running this check.
            if (lvl == 1 || lvl == 2 || lvl == 6 || lvl == 7 || lvl == 11 || lvl == 16 || lvl == 17 || lvl == 18)
            {
                SceneManager.LoadScene("LS-1");
            }
            else if (lvl == 3 || lvl == 8 || lvl == 9 || lvl == 12 || lvl == 13 || lvl == 19 || lvl == 22 || lvl == 21)
            {
                SceneManager.LoadScene("LS-2");
            }
            else if (lvl == 4 || lvl == 5 || lvl == 10 || lvl == 14 || lvl == 15 || lvl == 20 || lvl == 23)
            {
                SceneManager.LoadScene("LS-3");
            }
        }
        else if (loadSlider.value >= 0.6f)
        {
            // Without the once flag, the ad would be shown on every frame while the slider is
            // between 0.6 and 0.95.
            if (!once)
            {
                GoogleMobileAdsScript.Instance.ShowInterstitial();
                GoogleMobileAdsScript.Instance.RequestInterstitial();
                once = true;
            }
        }
    }

}
