// Stand-in for the outside ad plug-in: it shows no ads, and keeps whether the banner is
// shown and how many interstitials were asked for, so a run can read them.
public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public bool BannerShown;
	public int Interstitials;

	public void ShowBanner()
	{
		BannerShown = true;
	}

	public void HideBanner()
	{
		BannerShown = false;
	}

	public void ShowHeyzapInterstitial()
	{
		Interstitials++;
	}
}
