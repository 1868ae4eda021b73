// The small scene behaviours, on the host's objects where they sit, else on plain objects in the title.
using UnityEngine;
using Xunit;

public class BehaviourTests : GameTest {
	/// <summary>
	/// Builds an object named name at (x, y) with a SpriteRenderer and the behaviour T, and returns
	/// the behaviour so its fields can be set before the first step.
	/// </summary>
	static T Make<T> (string name, float x = 0, float y = 0) where T : Component {
		return Host.Obj(name, null, x, y, typeof(SpriteRenderer), typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Steps the engine straight away, without going through the host's typed lines.
	/// </summary>
	static void Steps (int n) {
		for (int i = 0; i < n; i++) Engine.Step();
	}

	/// <summary>
	/// Passes when actual is within 0.001 of expected, for results that float arithmetic doesn't
	/// land on exactly.
	/// </summary>
	static void Near (float expected, float actual) {
		Assert.InRange(actual, expected - 0.001f, expected + 0.001f);
	}

	[Fact]
	public void TheCameraFollowsThePlayerTheClearLogoFallsAndResultWindowsClose () {
		Do(Person.ToStage);
		Vector3 p = Find("player").transform.position;
		// The camera sits at the player's x, 2.5 below its y, at z -10.
		Assert.Equal(new Vector3(p.x, p.y - 2.5f, -10), Find("Main Camera").transform.position);
		Assert.NotNull(Find("nend_icon"));
		// The debug tap clears the stage; ten frames later the clear logo is between heights 1 and
		// 4.5.
		Do("tap debug", "wait 10");
		Assert.InRange(Find("clear_logo(Clone)").transform.position.y, 1, 4.5f);
		Do("wait 30", "tap share", "tap close", "tap get_gold", "wait 1");
		Assert.Null(Find("share_window"));
		// The gold window is closed by sending OnClose straight to it, and it is gone only after
		// one more step.
		Find("get_gold_window").SendMessage("OnClose");
		Engine.Step();
		Assert.Null(Find("get_gold_window"));
	}

	[Fact]
	public void SpritesMoveTurnPulseFlashAndWrapAndTheShotAnimalJumps () {
		SpriteBan ban = Make<SpriteBan>("ban");
		// The ban starts after the OnMouseDown below, so it moves for three steps. The asserted
		// 1.75 and 2.75 match halving the gap to the target each step: 0, 1, 1.5, 1.75 and 1, 2,
		// 2.5, 2.75.
		ban.ban_speed = 0.5f; ban.target_position = new Vector3(2, 0, 0); ban.target_scaling = new Vector3(3, 3, 3);
		SpriteBeat beat = Make<SpriteBeat>("beat");
		beat.beat_max = 1.5f; beat.beat_min = 1; beat.beat_speed = new Vector3(0.25f, 0.25f, 0);
		SpriteChase chase = Make<SpriteChase>("chase");
		chase.target_object_name = "start"; chase.offset_position = new Vector3(0, 1, 0);
		SpriteFlash flash = Make<SpriteFlash>("flash");
		flash.FadeSpeed = Mathf.PI / 8; flash.color = Color.magenta;
		// Four steps at 10 degrees each give the 40 degrees checked below.
		Make<SpriteRotation>("spin").value = new Vector3(0, 0, 10);
		SpriteRound round = Make<SpriteRound>("round");
		round.max_flame = 4; round.add_value = new Vector3(1, 0, 0);
		Make<LookAtBehaviour>("look").Target = Host.Obj("target", null, 1, 0).transform;
		Make<LookAtCameraBehaviour>("look_camera");
		// Four steps at 60 degrees a second come to 4 degrees, and the scroll offset of 4/60 shows
		// the same four steps of 1/60 s.
		Make<RotateBehaviour>("rotate").RotationAmount = new Vector3(0, 0, 60);
		Make<ScrollBehaviour>("scroll");
		Make<RollText>("roll", -3.295f);
		Make<MoneyLight>("light", 6.675f, 1);
		Make<SizeChenger>("size");
		// The shooter at y -1 puts a dog there on the first step.
		Make<AnimalShooter>("shooter", 0, -1).animal = new[] { Resources.Load("Prefabs/field/animal_dog") as GameObject };
		Engine.Step();
		Assert.Equal(-1f, Find("animal_dog(Clone)").transform.position.y);
		ban.gameObject.SendMessage("OnMouseDown");
		// Pressing the pointer after the first step makes the dog jump from -1 to about 0.9 on the
		// next step.
		Engine.SetPointer(true, Vector3.zero);
		Engine.Step();
		Near(0.9f, Find("animal_dog(Clone)").transform.position.y);
		Steps(2);
		Assert.Equal(new Vector3(1.75f, 0, 0), ban.transform.position);
		Assert.Equal(new Vector3(2.75f, 2.75f, 2.75f), ban.transform.localScale);
		Assert.Equal(new Vector3(1.25f, 1.25f, 1), beat.transform.localScale);
		// The chaser ends at the start object plus the offset of 1 up.
		Assert.Equal(new Vector3(0, 2, 0), chase.transform.position);
		Near(1, flash.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1f, flash.GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(40f, Find("spin").transform.eulerAngles.z);
		Assert.Equal(2f, round.transform.position.x);
		Near(90, Find("look").transform.eulerAngles.y);
		Assert.Equal(Vector3.zero, Find("look_camera").transform.eulerAngles);
		Near(4, Find("rotate").transform.eulerAngles.z);
		Near(4 / 60f, Find("scroll").renderer.materials[0].mainTextureOffset.x);
		Near(22.97f, Find("roll").transform.position.x);
		Assert.Equal(new Vector3(-4.47f, 1, 0), Find("light").transform.position);
		Assert.Equal(new Vector3(1.1f, 1, 1), Find("size").transform.localScale);
		// The dog is moved to x -4, and one step later it is back within 0.1 to the left of 0.
		Find("animal_dog(Clone)").transform.position = new Vector3(-4, -1, 0);
		Engine.Step();
		Assert.InRange(Find("animal_dog(Clone)").transform.position.x, -0.1f, 0);
	}

	[Fact]
	public void HitsTimersTapsAndStartsMakeAndRemoveObjectsAndSetState () {
		// The player and the wall share a spot, but only the player has the Player tag, so only
		// contacts with it should make or remove objects.
		GameObject player = Host.Obj("p", null, 5, 5), wall = Host.Obj("w", null, 5, 5);
		player.tag = "Player";
		CreateHit create = Make<CreateHit>("create_hit");
		create.object_data = Host.Obj("hit_made", null, 0, 0); create.target_tag = "Player";
		DeleteHit delete = Make<DeleteHit>("delete_hit");
		delete.object_data = Host.Obj("hit_gone", null, 0, 0); delete.target_tag = "Player";
		CreateTimer later = Make<CreateTimer>("create_timer");
		later.time = 2; later.object_data = Host.Obj("timer_made", null, 0, 0);
		DeleteTimer end = Make<DeleteTimer>("delete_timer");
		end.time = 2; end.object_data = Host.Obj("timer_gone", null, 0, 0);
		Make<create_object>("maker").object_data = Host.Obj("tap_made", null, 0, 0);
		Make<delete_object>("deleter").object_data = Host.Obj("tap_gone", null, 0, 0);
		Make<MenuChecker>("menu_a"); Make<MenuChecker>("menu_b");
		bool input = TouchControler.is_eneble_;
		Make<controler_active>("controler");
		Make<nend_icon>("nend");
		Make<BgColorChange>("bg").changeColor = Color.gray;
		Make<is_clear>("not_cleared").renderer.enabled = false;
		Make<stage_menu_creater>("menu_creater");
		SaveManager.SetCurrentMoney(123);
		Make<DeleteData>("saver");
		Engine.Contact(create.gameObject, wall, true);
		Engine.Contact(delete.gameObject, wall, true);
		Steps(3);
		// After three steps, touching the wall has made nothing, the timers haven't fired, and the
		// nend object is already gone.
		Assert.Null(Find("hit_made(Clone)") ?? Find("timer_made(Clone)") ?? Find("nend"));
		Assert.True(Find("hit_gone") && Find("timer_gone"));
		Engine.Contact(create.gameObject, player, true);
		Engine.Contact(delete.gameObject, player, true);
		// One more step, the fourth, fires both timers and the player's hits.
		Engine.Step();
		Assert.NotNull(Find("hit_made(Clone)"));
		Assert.NotNull(Find("timer_made(Clone)"));
		Assert.Null(Find("hit_gone") ?? Find("timer_gone") ?? Find("nend"));
		Do("tap maker", "tap deleter", "tap menu_b", "tap menu_a");
		Assert.NotNull(Find("tap_made(Clone)"));
		Assert.Null(Find("tap_gone"));
		// The timer's object exists only once, even after the frames the taps ran.
		Assert.Equal(1, Ams.Count(Engine.Show(), "timer_made(Clone)"));
		int b = MenuChecker.current_menu;
		// With is_menu cleared, a tap on menu_a lowers current_menu by one.
		MenuChecker.is_menu = false;
		Do("tap menu_a");
		Assert.Equal(b - 1, MenuChecker.current_menu);
		Assert.Equal(!input, TouchControler.is_eneble_);
		Assert.Equal(Color.gray, Camera.main.backgroundColor);
		Assert.False(Find("not_cleared").renderer.enabled);
		// Only an is_clear made after stage 47 is cleared turns its renderer on; the one made
		// before stays off.
		SaveManager.SetClearStage(47);
		Make<is_clear>("cleared").renderer.enabled = false;
		Engine.Step();
		Assert.True(Find("cleared").renderer.enabled);
		Assert.Equal(Vector3.zero, Find("player(Clone)").transform.position);
		// DeleteData left the money of 123 in PlayerPrefs.
		Assert.Equal(123, PlayerPrefs.GetInt("money"));
		// Pressing the pointer on the start object's screen point makes CollisionRayCast true for
		// start and false for exit.
		Engine.SetPointer(true, Engine.WorldToScreen(Find("start").transform.position));
		Engine.Step();
		Assert.True(SceneMain.CollisionRayCast(Find("start")));
		Assert.False(SceneMain.CollisionRayCast(Find("exit")));
	}
}
