/*
 * Shows a 360x50 banner at the bottom of the screen as soon as the object starts, and loads a
 * full-screen interstitial on request so that it can be shown later.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{

	private BannerView bannerView;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start()
	{
		AdSize adSize = new AdSize(360, 50);
		this.bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", adSize, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		
		this.bannerView.LoadAd(request);
		this.bannerView.Show();
	}

	public void ReloadAdmob()
	{
		// Each call builds a new interstitial and replaces the previous reference.
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request);
	}

	public void ShowAdmobFull()
	{
		// ReloadAdmob must run first, because the interstitial field stays null until it does.
		interstitial.Show();
	}
	// Update is called once per frame
	void Update()
	{
	
	}
}
