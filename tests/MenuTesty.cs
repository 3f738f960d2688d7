using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTesty : Zaklad
{
	// M1: the splash scene hands over to the menu after 1 s.
	[Fact]
	public void M1_splash_nacita_menu_po_sekunde()
	{
		Sceny.Zaregistruj();
		EngineHost.Spusti(Sceny.PrvaScena);
		EngineHost.Bez(0.9f);
		Assert.Equal("splash", SceneManager.GetActiveScene().name);
		EngineHost.Bez(0.2f);
		Assert.Equal("_menu", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("Canvas/levelky"));
	}

	// M2: progress saved by uloz_hru comes back from the prefs file on the next run, with totals.
	[Fact]
	public void M2_ulozeny_postup_sa_nacita_po_novom_spusteni()
	{
		_menu.levelka = 9;
		_menu.typ = 3;
		_menu.pole_hviezdy = new[] { "110", "011", "000", "100" };
		_menu.pole_score = new[] { 10, 25, 0, 5 };
		_menu.pole_gems = new[] { 4, 1 };
		_menu.uloz_hru();

		_menu.levelka = 1; _menu.typ = 1; _menu.pole_hviezdy = new string[0]; _menu.pole_score = new int[0];
		EngineHost.Spusti(null);
		_menu.nacitaj_hru();

		Assert.Equal(9, _menu.levelka);
		Assert.Equal(3, _menu.typ);
		Assert.Equal(new[] { "110", "011", "000", "100" }, _menu.pole_hviezdy);
		Assert.Equal(new[] { 4, 1 }, _menu.pole_gems);
		Assert.Equal(40, _menu.score);
		Assert.Equal(5, _menu.stars);
	}
}
