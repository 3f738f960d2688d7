/*
 * Drives the menu's store and ad flows through Prikaz clicks on named objects, then reads panel
 * positions, texts, PlayerPrefs keys and the on-screen log. A paid store answer is fed straight
 * into Purchaser by calling ProcessPurchase with a built Product. The receipts found at start come
 * through OnInitialized with the nested Obchod stub. The ad checks read the DummyClient objects
 * behind admobdemo and compare show counts before and after each click.
 */
using GoogleMobileAds.Common;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuObchodTesty : MenuZaklad
{
	static string Text(string cesta) { return O(cesta).GetComponent<TextMeshProUGUI>().text; }

	// M8: the buy panel for no-ads; OK asks the store, which answers unpaid: logged, nothing owned;
	// the options' restore button is refused off Apple platforms.
	[Fact]
	public void M8_nakup_bez_reklam_obchod_odmietne()
	{
		Menu(2);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("click premium_btn2");
		EngineHost.Bez(0.2f);
		// The panel's x of 0 means it is on screen, and 2500 means it has slid away after close.
		Assert.Equal(0, X("Canvas_nakup/nakup_menu"));
		Assert.StartsWith("NO ADS", Text("nakup_menu/textik1"));
		Prikaz("click nakup_menu/ok_btn");
		// An unpaid answer must leave the "no_ads" key unset.
		Assert.False(PlayerPrefs.HasKey("no_ads"));
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + Purchaser.id_no_ads + "'", O("Canvas/log_txt").GetComponent<Text>().text);
		Prikaz("click nakup_menu/close_btn");
		EngineHost.Bez(0.2f);
		Assert.Equal(2500, X("Canvas_nakup/nakup_menu"));

		Prikaz("click options_menu/restore_btn");
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", O("Canvas/log_txt").GetComponent<Text>().text);
	}

	// M8: a hero's buy text, and a paid answer (test code only) unlocks it: "purchased" after 15 s.
	[Fact]
	public void M8_zaplateny_hrdina_sa_odomkne()
	{
		Menu(2);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("click hero_btn");
		Prikaz("click hero_menu/right_btn");
		Prikaz("click hero_menu/you_need");
		Assert.StartsWith("\nDo you want to \nbuy this\ncharacter?", Text("nakup_menu/textik1"));
		Assert.Equal("hero02", nakup_menu_skript.nakupna_akcia);

		// cas_hry 20 is past the 15 s mark, so the answer reads "purchased". The next test's value
		// of 1 reads "restored" instead.
		Purchaser.cas_hry = 20;
		Purchaser p = O("moj_singleton/purchaser").GetComponent<Purchaser>();
		p.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(Purchaser.id_hero02, ProductType.NonConsumable), new ProductMetadata("character 2 "))));
		Assert.True(PlayerPrefs.HasKey("hero02"));
		Assert.True(Zapnute("hero_menu/choose_btn"));
		Assert.Equal("\nItem successfully\npurchased!", Text("nakup_menu/textik1"));
		Prikaz("click nakup_menu/ok_btn");
		EngineHost.Bez(0.2f);
		Assert.Equal(2500, X("Canvas_nakup/nakup_menu"));
	}

	// M8: a paid no-ads soon after start says "restored" and hides premium; receipts at start mark
	// what is owned.
	[Fact]
	public void M8_obnovene_a_vlastnene_pri_starte()
	{
		Menu(2);
		Purchaser.cas_hry = 1;
		Purchaser p = O("moj_singleton/purchaser").GetComponent<Purchaser>();
		// The third argument is the receipt. Below, hero5 carries one and counts as owned; hero6
		// has none and does not.
		Product noAds = new Product(new ProductDefinition(Purchaser.id_no_ads, ProductType.NonConsumable), new ProductMetadata("no ads (Hra)"), "potvrdenka");
		p.ProcessPurchase(new PurchaseEventArgs(noAds));
		Assert.Contains("restored", Text("nakup_menu/textik1"));
		Assert.False(Zapnute("Canvas/levelky/premium_btn2"));

		// PlayerPrefs is cleared so that the keys checked below can come only from OnInitialized.
		PlayerPrefs.DeleteAll();
		Product hero5 = new Product(new ProductDefinition(Purchaser.id_hero05, ProductType.NonConsumable), new ProductMetadata("character 5 (Hra)"), "potvrdenka");
		Product hero6 = new Product(new ProductDefinition(Purchaser.id_hero06, ProductType.NonConsumable), new ProductMetadata("character 6 (Hra)"));
		Obchod o = new Obchod { products = new ProductCollection(new[] { noAds, hero5, hero6 }) };
		p.OnInitialized(o, o);
		Assert.True(PlayerPrefs.HasKey("no_ads"));
		Assert.True(PlayerPrefs.HasKey("hero05"));
		Assert.False(PlayerPrefs.HasKey("hero06"));
	}

	/// <summary>
	/// One stub acts as both the store controller and the extension provider. It buys nothing and
	/// returns no extension.
	/// </summary>
	class Obchod : IStoreController, IExtensionProvider
	{
		public ProductCollection products { get; set; }
		public void InitiatePurchase(Product product) { }
		public T GetExtension<T>() where T : IStoreExtension { return default(T); }
	}

	// M9: ads load at menu start; the banner only above level 3; interstitial and rewarded buttons.
	[Fact]
	public void M9_reklamy()
	{
		Menu(3);
		DummyClient reklama = (DummyClient)admobdemo.reklama, rewarded = (DummyClient)admobdemo.rewarded;
		Assert.True(reklama.loaded && rewarded.loaded);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		// At level 3 the banner either does not exist yet or is hidden.
		Assert.True(admobdemo.banner == null || !((DummyClient)admobdemo.banner).visible);
		int r = reklama.shows, w = rewarded.shows;
		Prikaz("click options_menu/reklama_btn");
		Prikaz("click watch_btn");
		Assert.Equal(r + 1, reklama.shows);
		Assert.Equal(w + 1, rewarded.shows);

		Menu(4);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.True(((DummyClient)admobdemo.banner).visible);

		// Once "no_ads" is set, the options' ad button must not show another interstitial, and the
		// banner must be hidden.
		PlayerPrefs.SetInt("no_ads", 1);
		Prikaz("click options_menu/reklama_btn");
		Prikaz("click back_btn");
		EngineHost.Bez(0.3f);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.Equal(r + 1, reklama.shows);
		Assert.False(((DummyClient)admobdemo.banner).visible);
	}
}
