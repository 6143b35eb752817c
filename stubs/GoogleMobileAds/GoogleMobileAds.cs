// Plain stand-in for the Google Mobile Ads service: loading and showing an ad prints which ad and
// where. No network. The enums and interfaces in src/GoogleMobileAds stay the game's own.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { UnityEngine.Debug.Log("Banner loaded: " + adUnitId); }

		public void Show()
		{
			UnityEngine.Debug.Log("Banner shown: " + size.width + "x" + size.height + " at " + position);
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { UnityEngine.Debug.Log("Interstitial loaded: " + adUnitId); }
		public void Show() { UnityEngine.Debug.Log("Interstitial shown: " + adUnitId); }
	}
}
