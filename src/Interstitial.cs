/*
 * Loads an interstitial for interstitialID on wake, shows it only once loaded, and destroys it
 * with the object.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour
{
		private InterstitialAd interstitial;
		public string interstitialID;

		void Awake ()
		{
			// Runs in Awake so the ad exists before AdsController.Start shows it.
			RequestInterstitial ();
		}

		public void RequestInterstitial ()
		{
				interstitial = new InterstitialAd (interstitialID);
				AdRequest request = new AdRequest.Builder ().Build ();
				interstitial.LoadAd (request);
		}

		public void ShowAdmobInter ()
		{
			// A shown ad stays unloaded, so repeat calls do nothing until RequestInterstitial runs
			// again.
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}

		void OnDestroy ()
		{
			interstitial.Destroy ();
		}
}
