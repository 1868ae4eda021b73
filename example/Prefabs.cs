// The prefabs, registered by the paths the scripts load. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Host;

public static class Prefabs {
	/// <summary>
	/// Shorthands for the two component types that almost every field object here carries.
	/// </summary>
	static readonly Type SR = typeof(SpriteRenderer), Box = typeof(BoxCollider2D);

	/// <summary>
	/// The object passed in becomes the template stored under path; it is not a copy built per
	/// load.
	/// </summary>
	static void P (string path, GameObject go) {
		Engine.RegisterPrefab(path, go);
	}

	/// <summary>
	/// F adds the objects it builds here, and they are registered only at the loop further down, so
	/// the tags, hidden renderers and field values set on each after F returns are already on them
	/// when registered.
	/// </summary>
	static readonly List<GameObject> field = new List<GameObject>();

	/// <summary>A field object (sprite, box collider, its scripts), registered as Prefabs/field/name at the end.</summary>
	static GameObject F (string name, params Type[] types) {
		// Every field object gets a sprite and a box collider first, then the scripts passed in,
		// in that order.
		GameObject go = Obj(name, null, 0, 0, SR, Box);
		foreach (Type t in types) go.AddComponent(t);
		field.Add(go);
		return go;
	}

	/// <summary>
	/// All registration runs inside the action given to Engine.Build.
	/// </summary>
	public static void Register () {
		Engine.Build(() => {
			P("Prefabs/dummy", Obj("dummy", null, 0, 0));
			// field: the names the stage files use
			for (int i = 0; i < 2; i++) P("Prefabs/field/floor" + i, Add<floor>(Obj("floor" + i, null, 0, 0, SR, Box), f => f.chenge_name = "foot"));
			// The floor0 and floor1 prefabs above set chenge_name to "foot", the same name as this
			// prefab.
			P("Prefabs/field/foot", Obj("foot", null, 0, 0, SR));
			F("wall").tag = "Wall";
			F("floor_hall", typeof(floor_hall)).renderer.enabled = false;
			F("floor_slip", typeof(floor_slip));
			// F returns the GameObject, so the script has to be fetched with GetComponent before
			// its field can be set; here the floor's move_value_ is 0.02 on x only.
			F("floor_move", typeof(floor_move)).GetComponent<floor_move>().move_value_ = new Vector2(0.02f, 0);
			F("floor_warp", typeof(floor_warp));
			F("floor_light", typeof(floor_light)).GetComponent<floor_light>().set_size = new Vector3(1.5f, 1.5f, 0);
			F("floor_on_light", typeof(floor_on_light)).GetComponent<floor_on_light>().set_size = new Vector3(5, 5, 0);
			F("item_foot", typeof(item_foot));
			F("item_light", typeof(item_light));
			F("item_map", typeof(item_map));
			F("item_key", typeof(item_key));
			// The money item is built with no script from F; Add puts itme_money on it and sets
			// min to 10 and max to 51.
			Add<itme_money>(F("item_money_small"), m => { m.min = 10; m.max = 51; });
			F("goal_stairs", typeof(goal_stairs));
			F("goal_timer", typeof(goal_timer), typeof(Pauser));
			F("goal_key", typeof(goal_key));
			F("goal_animal", typeof(goal_animal)).renderer.enabled = false;
			F("goal_time_animal", typeof(goal_time_animal), typeof(Pauser)).renderer.enabled = false;
			F("animal_bird", typeof(Animator), typeof(Rigidbody2D), typeof(object_animal), typeof(bird_AI), typeof(Pauser));
			F("animal_dog", typeof(Animator), typeof(Rigidbody2D), typeof(object_animal), typeof(dog_AI), typeof(Pauser));

			// Each object F made is registered under Prefabs/field/ plus its own name, such as
			// Prefabs/field/wall.
			foreach (GameObject go in field) P("Prefabs/field/" + go.name, go);
			// Emptied so that a later Register call starts with no leftover objects from this one.
			field.Clear();

			// player: HP objects, the icon over its head, and the aura that gathers animals
			GameObject pl = Obj("player", null, 0, 0, SR, typeof(Rigidbody2D), typeof(Animator), typeof(CircleCollider2D), typeof(Pauser));
			pl.tag = "Player";
			GameObject icon = Obj("char_icon", pl, 0, 0.8f);
			// There is one child per STATE value below MAX, named by that value, and each child
			// starts inactive.
			GameObject[] states = new GameObject[(int)char_icon_manager.STATE.MAX];
			for (int i = 0; i < states.Length; i++) states[i] = Off(Obj(((char_icon_manager.STATE)i).ToString(), icon, 0, 0, SR));
			// The manager gets the state objects in enum order, so index i is the object for STATE
			// value i.
			Add<char_icon_manager>(icon, c => c.animator = states);
			GameObject aura = Obj("aura", pl, 0, 0, typeof(CircleCollider2D));
			aura.tag = "PlayerAula";
			// The life meter sits below the player at -0.6, and the HP meter and its frame share
			// the same spot above it at 0.6.
			GameObject life = Obj("life_mater", pl, 0, -0.6f, SR), hp = Obj("hp_mater", pl, 0, 0.6f, SR), frame = Obj("hp_frame", pl, 0, 0.6f, SR);
			P("Prefabs/player/player", Add<Player>(pl, p => { p.moveSpeed = 3; p.life_mater = life; p.hp_mater_ = hp; p.hp_frame_ = frame; }));

			// story and tutorial parts
			P("Prefabs/story/BG", Obj("BG", null, 0, 0, SR));
			P("Prefabs/story/Message", Obj("Message", null, 0, -3, typeof(TextMesh)));
			// Btn gives the message box a sprite and a box collider, so it can take taps.
			P("Prefabs/story/MessageBox", Btn("MessageBox", null, 0, -3, typeof(MessageBox)));
			P("Prefabs/story/SkipText", Add<TextMesh>(Obj("SkipText", null, 2.5f, 4), t => t.text = "SKIP"));
			P("Prefabs/story/SkipButton", Btn("SkipButton", null, 2.5f, 4, typeof(MessageSkip)));
			P("Prefabs/story/MessageController", Obj("MessageController", null, 0, 0, typeof(MessageController)));
			P("Prefabs/story/Story", Obj("Story", null, 0, 0, typeof(StoryController)));

			// stage ends, pause (the title button leaves on the tap and resumes, so the pause button works in the next stage)
			P("Prefabs/inter_face/clear_logo", Add<clear_logo>(Obj("clear_logo", null, 0, 0, SR), c => { c.first_pos = new Vector3(0, 5, -5); c.target_pos = 1; c.fall_speed = -0.1f; }));
			P("Prefabs/inter_face/game_over_logo", Obj("game_over_logo", null, 0, 1, SR));
			P("Prefabs/particle/clear_particle", Obj("clear_particle", null, 0, 0));
			P("Prefabs/Bottan/play", Btn("play", null, 0, 0, typeof(PauserButtonPlay)));
			// The title button gets ButtonTrans targeting scene 01.title, plus the same
			// PauserButtonPlay as the play button.
			P("Prefabs/Bottan/title", Add<ButtonTrans>(Btn("title", null, 0, 0, typeof(AudioSource), typeof(PauserButtonPlay)), b => b.transition_name = "01.title"));
			P("Prefabs/pause_bg", Obj("pause_bg", null, 0, 0, SR));

			// ads and sharing: windows close through their close button
			GameObject share = Obj("share_window", null, 0, 0, SR, typeof(WindowController));
			Btn("twitter", share, -1, 0, typeof(ShareTwitter));
			Btn("line", share, 1, 0, typeof(ShareLine));
			// The close button is a child of the window and points DeleteObject at that same
			// window.
			Add<DeleteObject>(Btn("close", share, 0, -1.5f), d => d.delete_object = share);
			// The window is registered with its three buttons as children.
			P("Prefabs/ad/share_window", share);
			GameObject gold = Obj("get_gold_window", null, 0, 0, SR, typeof(WindowController));
			Btn("wall", gold, -1, 0, typeof(WallOpen));
			Btn("offer", gold, 1, 0, typeof(OfferWallBottan));
			Add<DeleteObject>(Btn("close", gold, 0, -1.5f), d => d.delete_object = gold);
			P("Prefabs/ad/get_gold_window", gold);
			P("Prefabs/Zucks/ZucksAdStartShowInterstitial", Obj("ZucksAdStartShowInterstitial", null, 0, 0, typeof(ZucksAdStartShowInterstitial)));
			P("Prefabs/event/event1", Obj("event1", null, 0, 0, typeof(event_shop)));
			P("Texture/Animations/Opening/opening_animation", Add<movei>(Obj("opening_animation", null, 0, 0, SR, typeof(Animator)), m => m.is_start = true));
		});
	}
}
