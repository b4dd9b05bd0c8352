using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobBanner : MonoBehaviour
{
		private BannerView bannerView;
		public string bannerViewID;
		private static bool created = false;

		void Awake ()
		{
			// Runs in Awake so bannerView exists before Start shows or hides it.
			RequestBanner ();
		}

		void OnEnable ()
		{
		}

		private void RequestBanner ()
		{
				bannerView = new BannerView (bannerViewID, AdSize.SmartBanner, AdPosition.Top);
				AdRequest request = new AdRequest.Builder ().Build ();
				bannerView.LoadAd (request);
		}

		public void HideAdmobBanner ()
		{
			bannerView.Hide ();
		}
	
		public void ShowAdmobBanner ()
		{
			bannerView.Show ();
		}

		// Each load of a scene makes its own banner, so the old scene's goes with it.
		void OnDestroy ()
		{
			bannerView.Destroy ();
		}

		// Use this for initialization
		void Start ()
		{
			Debug.Log ("Start");
			// Level 0 shows the banner; every other level hides it.
			if (Application.loadedLevel == 0) {
				ShowAdmobBanner ();
			} else {
				HideAdmobBanner ();
			}
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
