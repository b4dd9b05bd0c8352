/*
 * Initializes Unity Ads and picks an ad by the loaded scene's index: scene 0 shows the banner,
 * scene 1 shows an interstitial, scene 2 waits for a Unity ad. Start finds the ad components by
 * object name, so the banner and interstitial calls need Start to have run first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class AdsController : MonoBehaviour {
    Interstitial inter;
    AdmobBanner banner;

    /// <summary>
    /// Awake sets this, so it points at the most recently awoken controller.
    /// </summary>
    public static AdsController instance;

    public void Awake()
    {
        instance = this;
    }

    void Start(){
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        inter = GameObject.Find("Interstitial").GetComponent<Interstitial>();
        banner = GameObject.Find("AdmobBanner").GetComponent<AdmobBanner>();

        switch (Application.loadedLevel)
        {
            case 0:
                ShowAdmobBanner();
                break;
            case 1:
                showAdmobInter();
                break;
            case 2:
                StartCoroutine(ShowAdWhenReady());
                break;
            case 3:
                break;
            case 4:
                break;
        }        
    }

	IEnumerator ShowAdWhenReady() {
		// Yields once per frame until an ad is ready.
		while (!Advertisement.IsReady()){
			yield return null;
		}
		Advertisement.Show();
	}


    void ShowHeyZap()
    {
        
    }

    public void HideAdmobBanner()
    {
        if (banner != null)
            banner.HideAdmobBanner();
    }

    public void showAdmobInter()
    {
        // Shows the loaded interstitial, then requests the next one.
        inter.ShowAdmobInter();
        inter.RequestInterstitial();
    }

    public void ShowAdmobBanner()
    {
        if (banner != null)
            banner.ShowAdmobBanner();
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
        
        Debug.Log("ShowUnityAd");
    }
}
