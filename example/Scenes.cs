// The scenes, by the names the scripts load: just the objects and fields the game uses.
using System;
using UnityEngine;
using static Host;

public static class Scenes {
	static readonly Type SR = typeof(SpriteRenderer), Audio = typeof(AudioSource);
	// Blank placeholders for the art and sounds that aren't here: only their names tell them apart.
	static readonly Sprite ItemOn = new Sprite { name = "item_on" }, ItemOff = new Sprite { name = "item_off" };

	/// <summary>Engine.SceneBuilder: creates the objects of scene name.</summary>
	public static void Build (string name) {
		switch (name) {
		case "00.boot": Boot(); break;
		case "01.title": Title(); break;
		case "02.select": Select(); break;
		case "04.game": Game(); break;
		case "05.result": Result(); break;
		case "06.shop": Shop(); break;
		case "07.opning": Opening(); break;
		case "08.albam": Album(); break;
		case "09.game_over": GameOver(); break;
		default: Console.WriteLine("error: no scene " + name); break;
		}
	}

	/// <summary>What every scene has: the main camera, the scene changer and the fade-in.</summary>
	public static GameObject Common () {
		GameObject cam = Add<Camera>(Obj("Main Camera", null, 0, 0), c => c.orthographicSize = 5);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Add<SceneChanger>(Obj("SceneChanger", null, 0, 0), s => s.FadeOutWaitTime = 0.5f);
		Add<SceneMain>(Obj("SceneMain", null, 0, 0), s => s.FadeInWaitTime = 0.5f);
		return cam;
	}

	/// <summary>The start: dialogs and indicator first (ServerManager's Init uses them at once), then ServerManager with its ad objects off.</summary>
	public static void Boot () {
		Obj("DialogManager", null, 0, 0, typeof(DialogManager));
		Obj("Indicator", null, 0, 0, SR, typeof(Indicator));
		GameObject sm = Obj("ServerManager", null, 0, 0);
		GameObject admob = Off(Obj("admob", sm, 0, 0, typeof(InterstitialManager)));
		GameObject igaworks = Off(Obj("igaworks", sm, 0, 0, typeof(CARewardCampaign)));
		GameObject tapjoy = Off(Obj("tapjoy", sm, 0, 0, typeof(TapjoyUnity.TapjoyComponent), typeof(TapjoyLib)));
		GameObject zucks = Off(Obj("zucks", sm, 0, 0));
		Add<ServerManager>(sm, s => {
			s.game_name = "labyrinth";
			s.read_file = new[] { "share.zip" };
			s.target_scene = new[] { ServerManager.SceneSelector.S01_TITLE };
			s.admob = admob; s.igaworks = igaworks; s.tapjoy = tapjoy; s.zucks = zucks;
		});
		Obj("SNSManager", null, 0, 0, typeof(SNSManager));
	}

	public static void Title () {
		Common();
		Obj("Title", null, 0, 0, typeof(Title));
		Btn("start", null, 0, 1, typeof(button_start));
		Btn("exit", null, 0, -0.5f, Audio, typeof(scene_finish));
		Add<MoreApps>(Btn("more_apps", null, -2, -2), m => { m.defaultMouse = Color.white; m.downMouse = Color.gray; });
		Add<Review>(Btn("review", null, 2, -2), m => { m.defaultMouse = Color.white; m.downMouse = Color.gray; });
		SceneBtn("opening", null, -2, -3.5f, "07.opning");
		SceneBtn("album", null, 0, -3.5f, "08.albam");
		SceneBtn("shop", null, 2, -3.5f, "06.shop");
		Obj("AllocMem", null, 0, 0, typeof(AllocMem));
		Obj("is_clear", null, 0, 2.5f, SR, typeof(is_clear)).renderer.enabled = false; // the all-clear mark
	}

	/// <summary>Three pages (stage groups by range, art unlocked by clears), a cursor, arrows and scene buttons.</summary>
	public static void Select () {
		Common();
		int[] min = { 0, 18, 32 }, max = { 17, 31, 47 };
		for (int i = 0; i < 3; i++) {
			int id = i;
			GameObject page = Add<team_mover>(Obj("page" + i, null, 6.3f * i, 0), t => t.ID = id);
			Obj("stages" + i, Add<CheckStage>(Obj("group" + i, page, 0, 1), c => { c.min = min[id]; c.max = max[id]; }), 0, 0, SR);
			Obj("lock" + i, Add<SpriteServer>(Obj("art" + i, page, 0, -1, SR), s => { s.sprite_name = "select/art" + id; s.clear_stage = id; }), 0, 0, SR);
		}
		// after the pages: their Start resets the page StageSelect's Start sets
		Obj("StageSelect", null, 0, 0, typeof(StageSelect));
		Add<move_cursol>(Obj("cursol", null, 0, -2.5f, SR), m => m.target_pos_x = new[] { -1f, 0f, 1f });
		Add<move_window_button>(Btn("left", null, -2.5f, 0), m => m.vector = new Vector2(1, 0));
		Add<move_window_button>(Btn("right", null, 2.5f, 0), m => m.vector = new Vector2(-1, 0));
		SceneBtn("play", null, 0, -3.5f, "04.game");
		SceneBtn("shop", null, -2, -4.5f, "06.shop");
		SceneBtn("album", null, 0, -4.5f, "08.albam");
		SceneBtn("title", null, 2, -4.5f, "01.title");
	}

	/// <summary>The stage: StageLeader builds the maze; HUD, items, menus, pause and debug under the interface camera.</summary>
	public static void Game () {
		GameObject cam = Common();
		cam.AddComponent<GameCamera>();
		GameObject ui = Obj("InterfaceCamera", null, 0, 0);
		GameObject game = Add<Game>(Obj("Game", null, 0, 0), g => { g.Controler = Obj("Controler", null, 0, 0); g.interfaceCamera = ui; });
		Add<StageLeader>(game, s => s.road_size = 1);
		Add<SoundManager>(Obj("SoundManager", null, 0, 0, Audio), s => s.sound = new AudioClip[5]);
		Add<mask>(Obj("mask", cam, 0, 2.5f, SR), m => m.target_size = new Vector3(3, 3, 0)); // over the player
		Obj("mask_black", null, 0, 0, typeof(mask_black));

		// HUD: HP, animal counts, time, money
		Obj("hp_bar", ui, -2, 4.5f, SR, typeof(player_hp));
		GameObject counts = Obj("animal_count", ui, 1, 4.5f, typeof(animal_count_show));
		GameObject animals = Obj("animal_counter", counts, 0, 0);
		Obj("animal_slash", counts, 0.5f, 0, SR);
		GameObject time = Obj("time_counter", counts, 1.5f, 0);
		Digits(Obj("animal_max", animals, 0.8f, 0, typeof(animal_max)), 2);
		Obj("animal_current", animals, 0, 0, SR, typeof(Animator), typeof(animal_current));
		for (int i = 0; i < 3; i++) { int d = i; Add<current_timer>(Obj("timer" + i, time, -0.3f * i, 0, SR, typeof(Animator)), t => t.digit_ = d); }
		Digits(Obj("money", ui, 2, 3.8f, typeof(money)), 5);

		// items: the window slides out with item_show; buttons spend one each
		GameObject items = Add<item_window>(Obj("item_window", ui, 0, -6), w => { w.show_position = new Vector3(0, -4, 0); w.hide_position = new Vector3(0, -6, 0); });
		Type[] use = { typeof(after_foot), typeof(delete_shadow), typeof(show_map) };
		string[] names = { "foot", "light", "map" };
		for (int i = 0; i < 3; i++) {
			int k = i;
			GameObject b = Btn(names[i], items, -1.5f + 1.5f * i, 0, use[i]);
			Add<is_active_item>(Obj(names[i] + "_icon", b, 0, 0.4f, SR), c => { c.foot_light_map = k; c.active = ItemOn; c.not_active = ItemOff; });
			GameObject num = Obj(names[i] + "_num", b, 0.4f, -0.3f, typeof(TextMesh));
			Add<SetItemNum>(num, s => { s.type = k; s.text_mesh = num.GetComponent<TextMesh>(); });
		}
		Btn("item_show", ui, 2.5f, -4.5f, typeof(item_show));
		Add<Camera>(Obj("mini_map", null, 0, 0, typeof(mini_map)), c => c.orthographicSize = 5);
		Obj("view_map_bg", ui, 0, 0, SR, typeof(view_map_bg));

		// menu (stops movement; its close button brings it back), shop menu, pause, debug clear, tutorial help
		GameObject menu = Obj("menu_window", ui, 0, 0, SR);
		Add<object_active>(Btn("menu_close", menu, 0, 1), m => m.object_data = menu);
		SceneBtn("menu_retry", menu, 0, 0, "04.game");
		SceneBtn("menu_title", menu, 0, -1, "01.title");
		Add<menue_button>(Btn("menu", ui, -2.5f, 3.8f), m => m.create_data = Off(menu));
		GameObject shop = Obj("shop_window", ui, 0, 0, SR);
		for (int i = 0; i < 3; i++) { int k = i; Add<shop_button>(Btn("buy_" + names[i], shop, -1.5f + 1.5f * i, 0), b => { b.price = 100 * (k + 1); b.foot_light_map = k; }); }
		Add<show_shop_button>(Btn("shop_menu", ui, -1.5f, 3.8f), m => m.object_data = Off(shop));
		Add<PauserButtonPause>(Btn("pause", ui, -0.5f, 3.8f, Audio), p => p.bottan_pos = new Vector2(0, 0));
		Btn("debug", ui, 0.5f, 3.8f, typeof(debug_button));
		Add<object_active_name>(Btn("help", ui, 1.5f, 3.8f), o => { o.object_name = "item_show"; o.caption = "Tutorial"; o.message = "Your items are under the arrow."; });
		Obj("event_manager", null, 0, 0, typeof(event_manager));
		Obj("nend_icon", ui, 2.5f, 3, SR, typeof(nend_icon));
	}

	/// <summary>The stage's result: the story button, share, gold, review and scene buttons.</summary>
	public static void Result () {
		Common();
		Obj("Result", null, 0, 0, typeof(Result), typeof(ResultController));
		Btn("next", Obj("window", null, 0, 2), 0, 0, Audio, typeof(NextStage));
		GameObject bar = Obj("buttons", null, 0, -2);
		Btn("share", bar, -2, 0, typeof(Share));
		Btn("get_gold", bar, 0, 0, typeof(TouchGetGold));
		Add<Review>(Btn("review", bar, 2, 0), m => { m.defaultMouse = Color.white; m.downMouse = Color.gray; });
		SceneBtn("select", bar, -1, -1.5f, "02.select");
		SceneBtn("title", bar, 1, -1.5f, "01.title");
	}

	/// <summary>Result drives it too: it loads the save and keeps it when the scene goes, so the retry's take-back stays.</summary>
	public static void GameOver () {
		Common();
		Obj("Result", null, 0, 0, typeof(Result));
		Add<scene_button>(Btn("retry", null, 0, 0, typeof(reset_money)), b => b.target_scene = "04.game");
		SceneBtn("title", null, 0, -1.5f, "01.title");
	}

	/// <summary>Three items with price digits and stock icons, and the money.</summary>
	public static void Shop () {
		Common();
		Obj("shop", null, 0, 0, typeof(shop));
		string[] names = { "foot", "light", "map" };
		for (int i = 0; i < 3; i++) {
			int k = i;
			GameObject b = Add<shop_button>(Btn("buy_" + names[i], null, -2 + 2 * i, 0), s => { s.price = 100 * (k + 1); s.foot_light_map = k; });
			Add<is_buy_item>(b, s => { s.foot_light_map = k; s.active = ItemOn; s.not_active = ItemOff; });
			Add<price>(Digits(Obj("price_" + names[i], b, 0, -0.8f), 3), p => p.price_num = 100 * (k + 1));
		}
		Digits(Obj("money", null, 2, 4, typeof(money)), 5);
		SceneBtn("select", null, -1, -4, "02.select");
		SceneBtn("title", null, 1, -4, "01.title");
	}

	public static void Opening () {
		Common();
		Obj("Opning", null, 0, 0, typeof(Opning));
		Btn("next", Obj("window", null, 0, -4), 0, 0, Audio, typeof(SimpleNext));
	}

	/// <summary>Covers lifted by money, the opening replay, scrolling text, the light and the glowing money.</summary>
	public static void Album () {
		Common();
		Obj("Albam", null, 0, 0, typeof(Albam));
		int[] prices = { 100, 1000, 10000 };
		for (int i = 0; i < 3; i++) { int p = prices[i]; Add<MoneyCheck>(Obj("cover" + i, null, -2 + 2 * i, 1, SR), m => m.target_price = p); }
		Btn("reopening", null, 0, -2, typeof(ReOpning));
		GameObject op = Add<movei>(Obj("opening_animation", null, 0, 0, SR, typeof(Animator)));
		op.transform.position = new Vector3(0, 0, 30);
		Add<SoundManager>(Obj("SoundManager", null, 0, 0, Audio), s => s.sound = new[] { new AudioClip { name = "opening" }, new AudioClip { name = "album" } });
		Add<TextMesh>(Obj("roll_text", null, 0, 3.5f, typeof(RollText)), t => t.text = "Thank you for playing");
		Obj("money_light", null, 0, 3, SR, typeof(MoneyLight));
		Obj("money_glow", null, 0, 3, SR, typeof(LithingMoney));
		Digits(Obj("money", null, 2, 4, typeof(money)), 5);
		SceneBtn("title", null, 0, -4, "01.title");
	}
}
