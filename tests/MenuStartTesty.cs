using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuStartTesty : MenuZaklad
{
	// M6: a level button gives its stage's scene; the cover fades in and the held scene loads it.
	[Fact]
	public void M6_tlacidlo_levelu_spusti_scenu_stage()
	{
		Menu(25);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("click lev021");
		Assert.Equal("level003", _menu.scena_po_medziscene);
		Assert.True(_menu.is_whole_stage());
		Assert.Equal(21, _menu.hrana_levelka);
		Assert.True(Zapnute("Canvas_zakrytie/zakrytie"));
		EngineHost.Bez(0.3f);
		Assert.Equal("_menu", SceneManager.GetActiveScene().name);
		EngineHost.Bez(0.5f);
		Assert.Equal("level003", SceneManager.GetActiveScene().name);
	}

	// M6: stage and sub-level arithmetic, Space on the grid and the editor button.
	[Fact]
	public void M6_stage_space_a_editor()
	{
		Assert.Equal(1, _menu.stage(7));
		Assert.Equal(2, _menu.stage(8));
		Assert.Equal(7, _menu.podlevelka(14));
		Assert.Equal(1, _menu.podlevelka(15));

		Menu(3);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("key Space");
		EngineHost.Krok();
		Assert.Equal("level001", _menu.scena_po_medziscene);
		Assert.Equal(3, _menu.hrana_levelka);
		Assert.False(_menu.is_whole_stage());

		Menu(3);
		Prikaz("click editor_btn");
		EngineHost.Bez(1f);
		Assert.Equal("level_editor", SceneManager.GetActiveScene().name);
	}

	// M7: unlock all, the log switch, delete progress and exit.
	[Fact]
	public void M7_cheaty()
	{
		Menu(2);
		Prikaz("click unlock_btn");
		EngineHost.Bez(1.5f);
		Assert.Equal(70, PlayerPrefs.GetInt("levelka"));
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.True(O("lev070").GetComponent<Button>().interactable);

		Prikaz("click log_btn");
		Assert.True(Zapnute("Canvas/log_txt"));
		Assert.Contains("switch_logicko.............ON", O("Canvas/log_txt").GetComponent<Text>().text);
		Prikaz("click log_btn");
		Assert.False(Zapnute("Canvas/log_txt"));

		Prikaz("click delete_btn");
		Assert.False(PlayerPrefs.HasKey("levelka"));
		Assert.Equal("chyba", _menu.scena_po_medziscene);
		Prikaz("click exit_btn");
		Assert.True(EngineHost.Ukoncena);
	}

	// The page's own environment, which get_url reads natively.
	[DllImport("libc")] static extern int setenv(string name, string value, int overwrite);
	[DllImport("libc")] static extern int unsetenv(string name);

	// M10: a listed page gives our logo, another page the other logo, with the lines in url_txt.
	[Theory]
	[InlineData("https://ragdoll-hra.sk/hra", 0, "norronor01_btn")]
	[InlineData("https://ina-stranka.com/hra", 1, "aldelio01_btn")]
	public void M10_zamok_stranky(string url, int ukradnuta, string logo)
	{
		System.Environment.SetEnvironmentVariable("HRA_URL", url);
		setenv("STRANKA_URL", url, 1);
		try { Menu(); }
		finally
		{
			System.Environment.SetEnvironmentVariable("HRA_URL", null);
			unsetenv("STRANKA_URL");
		}
		Assert.Equal(ukradnuta, site_lock_skript.hra_ukradnuta);
		Assert.True(Zapnute("logo/" + logo));
		Assert.Single(new[] { "logo/norronor01_btn", "logo/aldelio01_btn" }.Where(Zapnute));
		string t = O("Canvas/cheat_menu/url_txt").GetComponent<Text>().text;
		Assert.Contains("Application.absoluteURL: " + url + "\n", t);
		Assert.Contains("iframe_url: " + url + "\nhra_ukradnuta: " + ukradnuta + "\n", t);
	}

	// M11: hover plays its sound and shows the hand, leaving restores it, click plays its sound;
	// silenced buttons and locked level buttons leave the cursor alone.
	[Fact]
	public void M11_tlacidla_zvuk_a_kurzor()
	{
		Menu(2);
		set_cursor sc = Camera.main.GetComponent<set_cursor>();
		AudioSource over = O("Canvas/gramec/button_over").GetComponent<AudioSource>();
		AudioSource klik = O("Canvas/gramec/button_click").GetComponent<AudioSource>();
		Prikaz("enter play_btn");
		Assert.True(over.isPlaying);
		Assert.True(sc.ruka);
		Prikaz("exit play_btn");
		Assert.False(sc.ruka);
		Prikaz("click play_btn");
		Assert.True(klik.isPlaying);

		over.Stop(); klik.Stop();
		Prikaz("click cheat_btn");
		Prikaz("enter cheat_btn");
		Assert.False(over.isPlaying || klik.isPlaying);

		EngineHost.Bez(1f);
		Prikaz("exit cheat_btn");
		Prikaz("enter lev003");
		Assert.False(sc.ruka);
		Prikaz("enter lev002");
		Assert.True(sc.ruka);
	}
}
