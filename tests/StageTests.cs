// Stage play and the helpers of the stage tests (floors, pickups, animals, items).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public abstract class StageTest : GameTest {
	/// <summary>Keeps n as the current stage, as the title does on leaving, and loads the stage.</summary>
	protected static void Play (int n) {
		SaveManager.SetCurrentStage(n);
		SaveManager.DataSave();
		Load("04.game");
	}

	/// <summary>Plays stage n from the test's own stage file csv, in a copy of the Resources folder.</summary>
	protected void PlayFile (int n, string csv) {
		WithResource("CSV/stage1/stage" + n + ".csv", csv, () => Play(n));
	}

	protected static void At (string name, float x, float y) {
		Vector3 p = Find(name).transform.position;
		Assert.True(Math.Abs(p.x - x) < 0.05f && Math.Abs(p.y - y) < 0.05f, name + " at " + p.x + ", " + p.y);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>The animator number key of the object name as the screen shows it; for a number
	/// display, the number its digit children show (ones first).</summary>
	protected static int Shown (string name, string key = "num") {
		string[] lines = Engine.Show().Split('\n');
		int i = Array.FindIndex(lines, l => l.TrimStart().StartsWith(name + " ("));
		Assert.True(i >= 0, name + " is not shown");
		Match m = Regex.Match(lines[i], " " + key + "=(-?\\d+)");
		if (m.Success) return int.Parse(m.Groups[1].Value);
		int n = 0, place = 1;
		for (int j = i + 1; j < lines.Length && Indent(lines[j]) > Indent(lines[i]); j++, place *= 10)
			n += place * int.Parse(Regex.Match(lines[j], " num=(\\d+)").Groups[1].Value);
		return n;
	}

	static int Indent (string line) { return line.Length - line.TrimStart().Length; }
}

public class StageTests : StageTest {
	[Fact]
	public void StageZeroIsPlayedFromTheTitleToTheResult () {
		Do("tap start", "wait 60", "tap play", "wait 60");
		Assert.Equal(81, Find("room[floor]").transform.childCount);
		Assert.Equal(50, Find("room[wall]").transform.childCount);
		Assert.Equal(2, Find("room[item_money_small]").transform.childCount);
		At("player", 1, -2);
		At("goal_stairs", 7, -8);
		Assert.Equal(100f, player_hp.current_hp);
		Do("tap MessageBox", "wait 30", "tap MessageBox", "wait 250", "tap MessageBox", "wait 30", "drag 100 0 60");
		Assert.True(Find("player").transform.position.x > 2);
		Assert.InRange(player_hp.current_hp, 90f, 99.99f);
		// a conf without the campaign stages still ends the stage
		string conf = Path.Combine(data, "conf.txt");
		File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => !l.StartsWith("careward_stage") && !l.StartsWith("tapjoy_stage_cpe,")));
		SylaRiaFramework.App.Init();
		Do("enter player item_money_small(Clone)", "exit player item_money_small(Clone)", "enter player goal_stairs", "wait 2");
		Assert.NotNull(Find("clear_logo(Clone)"));
		Do("wait 88");
		Assert.Equal("05.result", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("current_stage"));
	}

	[Fact]
	public void PlayerFacesTheWayItIsDragged () {
		Play(0);
		foreach (string[] d in new[] { new[] { "0 100", "1" }, new[] { "-100 0", "3" }, new[] { "0 -100", "0" }, new[] { "100 0", "2" } }) {
			Do("drag " + d[0] + " 10");
			Assert.Equal(int.Parse(d[1]), Shown("player", "type"));
		}
	}

	[Fact]
	public void RunningOutOfHpFailsTheStage () {
		Play(0);
		player_hp.current_hp = 0.001f;
		Do("drag 100 0 10");
		Assert.NotNull(Find("game_over_logo(Clone)"));
		Do("wait 60");
		Assert.Equal("09.game_over", Scene);
	}

	[Fact]
	public void StageFileGivesTheMazeHpAndTime () {
		// empty cells end the header's object list; an empty hp falls back to default_hp
		PlayFile(1, "0,,1,goal_timer,0,floor,1,wall,2,floor_hall,,,\n1,1,1,1,1,,\n1,P,2,G,1,,\n1,1,1,1,1,,\n");
		Assert.Equal(15, Find("room[floor]").transform.childCount);
		Assert.Equal(12, Find("room[wall]").transform.childCount);
		At("floor_hall(Clone)", 2, -2);
		At("player", 1, -2);
		At("goal_timer", 3, -2);
		Assert.Equal(80f, player_hp.current_hp);
		Assert.NotNull(Find("life_mater"));
		Assert.Equal(1, goal_timer.current_time);
		Do("wait 200"); // the one second runs out
		Assert.Equal("09.game_over", Scene);
		// flag 1 hides the life meter; without empty cells the objects run to the header's end
		PlayFile(2, "1,50,0,goal_stairs,0,floor,1,wall\n1,1,1,1\n1,G,P,1\n1,1,1,1\n");
		At("goal_stairs", 1, -2);
		At("player", 2, -2);
		Assert.Equal(10, Find("room[wall]").transform.childCount);
		Assert.Null(Find("life_mater"));
		// an empty hp and a code without a name: the names still run to the header's end
		PlayFile(3, "0,,0,goal_stairs,0,floor,1,wall,2,floor_hall,3\n1,1,1,1\n1,P,2,G\n1,1,1,1\n");
		At("floor_hall(Clone)", 2, -2);
		// a trailing empty cell keeps the last name; coins of a last row of 100 empty cells lie each on its own cell
		PlayFile(4, "0,100,0,goal_stairs,0,floor,1,wall,2,floor_hall,\n1,P,2,G" + string.Concat(Enumerable.Repeat(",1", 96))
			+ "\n" + string.Join(",", Enumerable.Repeat("1", 100)) + "\n" + new string(',', 99) + "\n");
		At("floor_hall(Clone)", 2, -1);
		Transform coins = Find("room[money]").transform;
		Assert.Equal(2, coins.childCount);
		Assert.NotEqual(coins.GetChild(0).position, coins.GetChild(1).position);
		Assert.Equal(-3f, coins.GetChild(0).position.y);
	}
}
