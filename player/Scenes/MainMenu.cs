// Scene 3 (main menu): "Intro" with the menu manager, the menu pages and their items; the scrapbook's notes (Prefabs/Collectable).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Layout;

public static class MainMenuScene
{
	/// <summary>
	/// Page names in build order; Options uses the index to pick each page's rows (0 difficulty,
	/// sensitivity and invert, 1 gamma, 2 volume and speakers, 3 none).
	/// </summary>
	static readonly string[] Pages = { "Gameplay Menu", "Graphics Menu", "Audio Menu", "Controls Menu" };
	/// <summary>
	/// Seven pairs of save key and label. The key also names the stat row, its View item and the
	/// leaderboard it opens.
	/// </summary>
	static readonly string[,] Times = { { "IntroTime", "PROLOGUE" }, { "ForestTime", "THE EIGHT PAGES" }, { "FactoryTime", "INTO THE ABYSS" },
		{ "FlashbackTime", "ESCAPE" }, { "MountainsTime", "THE ARRIVAL" }, { "HomesteadTime", "HOMESTEAD" }, { "GenesisTime", "GENESIS" } };

	public static void Register()
	{
		// The bound is inclusive and number 13 is skipped. Numbers are zero-padded to two digits,
		// so i = 5 registers "Prefabs/Collectable/cb_05" holding a note named "cb_05".
		for (int i = 0; i <= interaction_player_readable.collectables; i++)
			if (i != 13)
				Engine.RegisterResource("Prefabs/Collectable/cb_" + i.ToString("00"), Note("cb_" + i.ToString("00")));
		Engine.RegisterScene(3, MainMenu);
	}

	// A note as the levels hold it; the scrapbook shows the ones whose save key is set.
	static GameObject Note(string name)
	{
		// Item gives the note a renderer with a material, a BoxCollider and the readable script.
		// With no parent it stays top-level.
		interaction_player_readable note = Item<interaction_player_readable>(name, null);
		note.readingMaterial = new Texture2D(2, 2);
		return note.gameObject;
	}

	static void MainMenu()
	{
		// Intro's own AudioSource is handed to the menu manager as its flashlight.
		GameObject intro = Obj("Intro", null, typeof(AudioSource), typeof(menu_manager), typeof(TentacleSpinGUI), typeof(IntroScript),
			typeof(GamePadMouseSwitcher));
		intro.GetComponent<menu_manager>().flashlight = intro.audio;
		// The gamma slider on the Graphics page is given this camera.
		Camera cam = Obj("GUICam", null, typeof(Camera), typeof(GammaCorrectionEffect)).camera;
		foreach (string name in new[] { "Tentacle1", "Tentacle2", "Tentacle3", "Twirl1", "Twirl2", "Twirl3" })
			Obj(name, null);
		GameObject main = Obj("Main Menu", null);
		// The Main Menu has no tabs or option rows, so Pad gives both empty lists.
		Pad(main, new menu_base[] { Item<menu_start>("Button - Start", main), Item<menu_stage>("Button - Stage", main),
			Item<menu_options>("Button - Options", main), Item<menu_extras>("Button - Extras", main),
			Item<menu_credits>("Button - Credits", main), Item<menu_exit>("Button - Exit", main) });
		// Each call builds its own top-level page. Scrapbook(true) adds the tabs leading to the
		// stats.
		Stage();
		Options(cam);
		Stats();
		Scrapbook(true);
	}

	static void Stage()
	{
		GameObject page = Obj("Stage Menu", null);
		Pad(page, new menu_base[] { Item<stagemenu_intro>("Stage - Intro", page), Item<stagemenu_forest>("Stage - Forest", page),
			Item<stagemenu_factory>("Stage - Factory", page), Item<stagemenu_kate>("Stage - Kate", page),
			Item<stagemenu_final>("Stage - Mountains", page), Item<stagemenu_charlie>("Stage - Charlie", page),
			Item<stagemenu_homestead>("Stage - Homestead", page), Item<stagemenu_flashback>("Stage - Flashback", page),
			Item<stagemenu_retro>("Stage - Retro", page), Item<menu_back>("Button - Back", page) });
	}

	// The four option pages (also the pause's); L and R move between their tabs, Left and Right change the highlighted row.
	public static void Options(Camera cam)
	{
		for (int i = 0; i < Pages.Length; i++)
		{
			GameObject page = Obj(Pages[i], null);
			Obj("Hoverer", page);
			// The tabs are built in the same order as Pages. So tabs[(i + 1) % 4] is the next
			// page's tab and tabs[(i + 3) % 4] the previous one: i = 0 gives Graphics and
			// Controls, i = 3 gives Gameplay and Audio.
			menu_base[] tabs = { Item<tab_gameplay>("Tab - Gameplay", page), Item<tab_graphics>("Tab - Graphics", page),
				Item<tab_audio>("Tab - Audio", page), Item<tab_controls>("Tab - Controls", page) };
			Item<menu_back>("Button - Back", page);
			// Stays empty for the Controls page (i = 3), whose pad then has empty item and option
			// lists.
			optionsmenu_base[] rows = new optionsmenu_base[0];
			if (i == 0)
				rows = new optionsmenu_base[] { Row<optionsmenu_difficulty>("Difficulty", page),
					Row<optionsmenu_detail_mousesensitivity>("Sensitivity", page), Row<optionsmenu_mouseinvert>("Invert", page) };
			else if (i == 1)
				rows = new optionsmenu_base[] { GammaRow(page, cam) };
			else if (i == 2)
				rows = new optionsmenu_base[] { VolumeRow(page), Row<audiomenu_speakerconfig>("Speakers", page) };
			// The rows serve as both the pad's items and its options, one entry each.
			Pad(page, rows, new[] { tabs[(i + 1) % 4], tabs[(i + 3) % 4] }, rows);
		}
	}

	/// <summary>
	/// Built like Layout.GammaRow without a camera. Both arrows share the slider and its knob, and
	/// the right arrow (dir true) is returned.
	/// </summary>
	static optionsmenu_volume VolumeRow(GameObject page)
	{
		slider_volume slider = Add<slider_volume>("Volume Slider", page);
		slider.slider = Shown("Knob", slider.gameObject).transform;
		optionsmenu_volume left = Item<optionsmenu_volume>("Volume Left", page);
		optionsmenu_volume right = Item<optionsmenu_volume>("Volume Right", page);
		left.SliderSettings = right.SliderSettings = slider;
		left.Slider = right.Slider = slider.slider.gameObject;
		right.dir = true;
		return right;
	}

	// Stats page: the best times, failed pauses and game time by difficulty (Left/Right), and the leaderboards.
	static void Stats()
	{
		GameObject page = Obj("Stats Menu", null);
		// Only the Scrapbook tab goes into the pads; the Stats tab is created but never listed.
		menu_base[] tabs = { Item<tab_scrapbook>("Tab - Scrapbook", page), Item<tab_stats>("Tab - Stats", page) };
		// Back is the last item of the stats view and also the leaderboard pad's custom back.
		menu_back_leaderboard back = Item<menu_back_leaderboard>("Button - Back", page);
		GameObject stats = Obj("StatsView", page);
		Obj("Hoverer", stats);
		optionsmenu_leaderboarddifficulty difficulty = Row<optionsmenu_leaderboarddifficulty>("Difficulty", stats);
		StatRow<statsmenu_difficulty>("Completed", stats, "DIFFICULTY COMPLETED");
		List<menu_base> views = new List<menu_base>();
		// Each time gets a stat row whose time field holds its save key, plus a View item for that
		// key's leaderboard.
		for (int i = 0; i < Times.GetLength(0); i++)
		{
			StatRow<statsmenu_base>(Times[i, 0], stats, Times[i, 1]).time = Times[i, 0];
			views.Add(View(Times[i, 0], stats));
		}
		// FailedPause gets a View item; GameTime below gets none.
		StatRow<statsmenu_failedpause>("FailedPause", stats, "FAILED PAUSES");
		views.Add(View("FailedPause", stats));
		StatRow<statsmenu_gametime>("GameTime", stats, "GAME TIME");
		views.Add(back);
		// The items are seven time views, FailedPause and Back, nine in all. So the option list is
		// nine copies of the difficulty row, one per item.
		Pad(stats, views.ToArray(), new[] { tabs[0] }, Enumerable.Repeat<optionsmenu_base>(difficulty, views.Count).ToArray());

		GameObject board = Obj("LeaderboardView", page);
		Obj("Hoverer", board);
		Text("Title", board).gameObject.AddComponent<label_leaderboardname>();
		optionsmenu_leaderboardview show = Row<optionsmenu_leaderboardview>("Show", board);
		// The Show row is this view's only item and only option.
		GamePadLeaderboardControl pad = Pad<GamePadLeaderboardControl>(board, new menu_base[] { show }, new[] { tabs[0] }, new optionsmenu_base[] { show });
		// Up scrolls with dir false and down with dir true.
		pad.ScrollUp = Scroll("Scroll Up", board, false);
		pad.ScrollDown = Scroll("Scroll Down", board, true);
		pad.customBack = back;

		// Leaderboard's row template is a ScrollableBox holding a Row with Rank, Name and Score
		// texts.
		GameObject leaderboard = Obj("Leaderboard", page, typeof(Leaderboard));
		Obj("Camera", leaderboard, typeof(Camera));
		GameObject row = Obj("Row", Obj("ScrollableBox", leaderboard));
		foreach (string name in new[] { "Rank", "Name", "Score" })
			Text(name, row);
	}

	/// <summary>
	/// The label text gets a child "Value" text, and the script goes on the label's object.
	/// </summary>
	static T StatRow<T>(string name, GameObject parent, string label) where T : statsmenu_base
	{
		TextMesh row = Text(name, parent, label);
		Text("Value", row.gameObject);
		return row.gameObject.AddComponent<T>();
	}

	static optionsmenu_viewleaderboard View(string leaderboard, GameObject stats)
	{
		// Named from the key, e.g. "View - IntroTime", and its leaderboard field holds the bare
		// key.
		optionsmenu_viewleaderboard view = Item<optionsmenu_viewleaderboard>("View - " + leaderboard, stats);
		view.leaderboard = leaderboard;
		return view;
	}

	static optionsmenu_scrollleaderboard Scroll(string name, GameObject board, bool down)
	{
		optionsmenu_scrollleaderboard scroll = Item<optionsmenu_scrollleaderboard>(name, board);
		// The arrow highlights itself through its own renderer.
		scroll.Selector = scroll.renderer;
		scroll.dir = down;
		return scroll;
	}

	// Scrapbook page (also the pause's): Left/Right turn the notes, A views the one shown; the main menu's has tabs to the stats.
	public static void Scrapbook(bool stats)
	{
		GameObject page = Obj("Scrapbook Menu", null, typeof(AudioSource), typeof(scrapbook_manager));
		menu_base[] tabs = new menu_base[0];
		// Both tabs are built, but only the Stats tab becomes the pad's tab. Without stats the tab
		// list stays empty.
		if (stats)
		{
			Item<tab_scrapbook>("Tab - Scrapbook", page);
			tabs = new menu_base[] { Item<tab_stats>("Tab - Stats", page) };
		}
		Item<menu_back>("Button - Back", page);
		scrapbook_arrow left = Item<scrapbook_arrow>("Button - ArrowLeft", page);
		scrapbook_arrow right = Item<scrapbook_arrow>("Button - ArrowRight", page);
		// The left arrow has direction true; the right keeps the default false.
		left.direction = true;
		scrapbook_view view = Item<scrapbook_view>("Button - View", page);
		Shown("Icon", view.gameObject);
		Text("Info", page);
		Shown("Empty", page);
		// View is the pad's only item. The arrows and view are also wired to the pad's own fields
		// for Left, Right and A.
		GamePadScrapbookControl pad = Pad<GamePadScrapbookControl>(page, new menu_base[] { view }, tabs);
		pad.arrowleft = left;
		pad.arrowright = right;
		pad.view = view;
	}
}
