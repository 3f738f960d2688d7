/*
 * Ads, on moj_singleton/admob (kept across scenes). Works through the ad clients of
 * GoogleMobileAds.Common: nacitaj_reklamu loads the interstitial and the rewarded ad, ukaz_banner
 * shows the banner, ukaz_reklamu the interstitial, ukaz_rewarded the rewarded ad; a full-screen ad
 * is loaded again after it was shown. Nothing is loaded or shown once "no_ads" is bought
 * (Purchaser.nastav_no_ads stores it in PlayerPrefs).
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class admobdemo : MonoBehaviour
{
	// Test ad units of the ads plug-in.
	public static string id_banner = "ca-app-pub-3940256099942544/6300978111";
	public static string id_reklama = "ca-app-pub-3940256099942544/1033173712";
	public static string id_rewarded = "ca-app-pub-3940256099942544/5224354917";

	public static IBannerClient banner;
	public static IInterstitialClient reklama;
	public static IInterstitialClient rewarded;

	static admobdemo instancia;

	void Awake()
	{
		// Only the first singleton stays; the copy a scene brings again is removed.
		if (instancia != null && instancia != this)
		{
			Destroy(transform.root.gameObject);
			return;
		}
		instancia = this;
		DontDestroyOnLoad(transform.root.gameObject);
	}

	static bool no_ads()
	{
		return PlayerPrefs.HasKey("no_ads");
	}

	public static void nacitaj_reklamu()
	{
		if (no_ads())
		{
			print("admob: no_ads, reklamy sa nenacitaju");
			return;
		}

		if (reklama == null)
		{
			reklama = new DummyClient();
			reklama.CreateInterstitialAd(id_reklama);
			reklama.OnAdLoaded += (s, e) => print("admob: reklama nacitana");
		}
		if (rewarded == null)
		{
			rewarded = new DummyClient();
			rewarded.CreateInterstitialAd(id_rewarded);
			rewarded.OnAdLoaded += (s, e) => print("admob: rewarded nacitany");
		}

		if (!reklama.IsLoaded()) reklama.LoadAd(new AdRequest.Builder().Build());
		if (!rewarded.IsLoaded()) rewarded.LoadAd(new AdRequest.Builder().Build());
	}

	public static void ukaz_banner()
	{
		if (no_ads())
		{
			if (banner != null) banner.HideBannerView();
			return;
		}

		if (banner == null)
		{
			banner = new DummyClient();
			banner.CreateBannerView(id_banner, AdSize.Banner, AdPosition.Bottom);
			banner.OnAdLoaded += (s, e) => print("admob: banner nacitany");
			banner.LoadAd(new AdRequest.Builder().Build());
		}
		banner.ShowBannerView();
		print("admob: ukaz_banner");
	}

	public static void ukaz_reklamu()
	{
		ukaz(reklama, "reklama");
	}

	public void ukaz_rewarded()
	{
		ukaz(rewarded, "rewarded");
	}

	// Shows a loaded full-screen ad, then loads the next one.
	static void ukaz(IInterstitialClient klient, string meno)
	{
		if (no_ads()) return;

		if (klient != null && klient.IsLoaded())
		{
			print("admob: ukaz " + meno);
			klient.ShowInterstitial();
			nacitaj_reklamu();
		}
		else
		{
			print("admob: " + meno + " nie je nacitana");
		}
	}
}
