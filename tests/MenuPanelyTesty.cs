using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuPanelyTesty : MenuZaklad
{
	// M3: the title slides in and the melody starts after 1 s; Escape/P toggle options; help.
	[Fact]
	public void M3_titulok_melodia_a_panely()
	{
		EngineHost.Spusti("_menu");
		EngineHost.Bez(0.9f);
		Assert.False(O("Canvas/gramec/xmelodia1").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, Y("titulok"));
		EngineHost.Bez(0.3f);
		Assert.True(O("Canvas/gramec/xmelodia1").GetComponent<AudioSource>().isPlaying);

		Prikaz("click how_btn");
		EngineHost.Bez(0.6f);
		Assert.Equal(0, X("how_menu"));
		Prikaz("key Escape");
		EngineHost.Bez(0.6f);
		Assert.Equal(0, X("options_menu"));
		Assert.Equal(-3200, X("how_menu"));
		Prikaz("key P");
		EngineHost.Bez(0.6f);
		Assert.Equal(-1600, X("options_menu"));
	}

	// M3: the cheat panel comes at the fifth tap, not before.
	[Fact]
	public void M3_cheat_panel_az_na_piate_tuknutie()
	{
		Menu();
		for (int i = 0; i < 4; i++) Prikaz("click cheat_btn");
		EngineHost.Bez(0.6f);
		Assert.Equal(-1600, X("cheat_menu"));
		Prikaz("click cheat_btn");
		EngineHost.Bez(0.6f);
		Assert.Equal(0, X("cheat_menu"));
	}

	// M4: levels 1..5 open with exactly their stars, 6 locked, the stage button with its gems.
	[Fact]
	public void M4_mriezka_levelov_podla_ulozenia()
	{
		Menu(5, "100", "011", "111", "000", "010");
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.Equal(0, Y("Canvas/levelky"));
		Assert.True(Zapnute("lev001/hviezdy/hviezda01"));
		Assert.False(Zapnute("lev001/hviezdy/hviezda02"));
		Assert.True(Zapnute("lev002/hviezdy/hviezda03"));
		Assert.False(Zapnute("lev002/hviezdy/hviezda01"));
		Assert.False(Zapnute("lev005/zamok"));
		Assert.True(O("lev005").GetComponent<Button>().interactable);
		Assert.False(O("lev006").GetComponent<Button>().interactable);
		Assert.False(O("lev006").GetComponent<zmen_kurzor>().aktivovane);
		Assert.True(Zapnute("lev006/zamok"));
		Assert.False(Zapnute("lev006/hviezdy"));
		Assert.False(O("lev007").GetComponent<Button>().interactable);
		Assert.False(Zapnute("lev007/sipka02"));
		Assert.Equal("TOTAL SCORE\n0", O("levelky/total_score").GetComponent<TextMeshProUGUI>().text);
		Assert.Equal("<sprite=13>7", O("levelky/total_stars").GetComponent<TextMeshProUGUI>().text);
	}

	// M4: the reached stage button shows its gems and arrow; a new page opens the scroller there.
	[Fact]
	public void M4_stage_tlacidlo_a_strana_scrollera()
	{
		_menu.prve_spustenie_hry_pre_stranu = false;
		Menu(7);
		_menu.prave_odomknuta_nova_strana = true;
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.Equal("<sprite=4>3/6", O("lev007/gems_txt").GetComponent<TextMeshProUGUI>().text);
		Assert.True(Zapnute("lev007/sipka02"));
		Assert.Equal(0, _menu.naposledy_ukazana_strana);

		_menu.levelka = 70;
		Prikaz("click back_btn");
		EngineHost.Bez(0.5f);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.Equal(9, _menu.naposledy_ukazana_strana);
		Assert.Equal(-14400, X("levs/lev_btns"));
		Assert.False(Zapnute("levs/right_btn"));
		Assert.True(Zapnute("levs/left_btn"));
	}

	// M4/M8: once "no_ads" is saved the premium marks are hidden.
	[Fact]
	public void M4_bez_reklam_skryje_premium()
	{
		PlayerPrefs.SetInt("no_ads", 1);
		Menu(2);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Assert.False(Zapnute("Canvas/levelky/premium_btn2"));
		Assert.False(Zapnute("lev008/premium_obr"));
	}

	// M5: next/previous clamp at 1 and 6 with arrows hidden; a locked hero shows "you need".
	[Fact]
	public void M5_vyber_hrdinu()
	{
		PlayerPrefs.SetInt("hero03", 1);
		Menu(2);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("click hero_btn");
		EngineHost.Bez(0.5f);
		Assert.False(Zapnute("hero_menu/left_btn"));
		for (int i = 0; i < 7; i++) Prikaz("click hero_menu/right_btn");
		Assert.Equal(6, _menu.typ);
		Assert.False(Zapnute("hero_menu/right_btn"));
		Assert.True(Zapnute("hero_menu/you_need"));
		Prikaz("click hero_menu/left_btn");
		Prikaz("click hero_menu/left_btn");
		Prikaz("click hero_menu/left_btn");
		Assert.Equal(3, _menu.typ);
		Assert.True(Zapnute("hero_menu/choose_btn"));
		Assert.False(Zapnute("hero_menu/you_need"));
		Assert.Same(O("ragdoll_panko/torso").GetComponent<typ_skript>().obr[2], O("ragdoll_panko/torso").GetComponent<SpriteRenderer>().sprite);
		Assert.True(Zapnute("ragdoll_panko/head/head_oko03"));
		Assert.False(Zapnute("ragdoll_panko/head/head_oko01"));
	}

	// M5: back on a locked hero falls to hero 1 and saves it.
	[Fact]
	public void M5_spat_na_zamknutom_hrdinovi_da_prveho()
	{
		Menu(2);
		Prikaz("click play_btn");
		EngineHost.Bez(1f);
		Prikaz("click hero_btn");
		Prikaz("click hero_menu/right_btn");
		Prikaz("click hero_menu/right_btn");
		Assert.Equal(3, _menu.typ);
		Prikaz("click hero_menu/back_btn");
		Assert.Equal(1, _menu.typ);
		Assert.Equal(1, PlayerPrefs.GetInt("typ"));
		Assert.False(Zapnute("hero_menu/left_btn"));
	}
}
