// Stand-in for the ads script: serves no ads.
public static class GoogleMobileAdsScript
{
	public static bool bannerShown, interstitialLoaded;
	public static int interstitialsShown;
	public static void CreateBanner() => bannerShown = false;
	public static void ShowBanner() => bannerShown = true;
	public static void HideBanner() => bannerShown = false;
	public static void RequestInterstitial() => interstitialLoaded = true;

	public static void ShowInterstitial()
	{
		if (interstitialLoaded)
			interstitialsShown++;
		interstitialLoaded = false;
	}
}
