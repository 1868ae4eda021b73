// Items in a stage: the item window and the footprint, light and map buttons.
using UnityEngine;
using Xunit;

public class ItemTests : StageTest {
	/// <summary>
	/// Count and Icon find an item's text and icon by adding "_num" or "_icon" to its name.
	/// </summary>
	static string Count (string item) { return Find(item + "_num").GetComponent<TextMesh>().text; }
	static string Icon (string item) { return Find(item + "_icon").GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void ItemButtonsSpendOneItemEach () {
		// Only foot is saved before the game loads, so its icon is on and light's is off. Light
		// and map are set after the load.
		SaveManager.SetItemFoot(2);
		SaveManager.DataSave();
		Load("04.game");
		Assert.Equal(new[] { "item_on", "item_off" }, new[] { Icon("foot"), Icon("light") });
		SaveManager.SetItemLight(2);
		SaveManager.SetItemMap(2);
		// The window's y is compared to one decimal place: -4 when shown and -6 after the second
		// tap.
		Do("tap item_show", "wait 30");
		Assert.Equal(-4f, Find("item_window").transform.localPosition.y, 1);
		Assert.Equal("2", Count("light"));
		GameObject tile = Find("floor");
		Do("enter player floor", "exit player floor");
		// No footprint is left before foot is used.
		Assert.Equal(0, tile.transform.childCount);
		// Each button is tapped twice, but each count drops only once, from 2 to 1.
		Do("tap foot", "tap foot", "tap light", "tap light", "tap map", "tap map", "wait 1");
		Assert.Equal(new[] { "1", "1", "1" }, new[] { Count("foot"), Count("light"), Count("map") });
		Do("enter player floor", "exit player floor"); // leaves a footprint
		Assert.Equal("foot", tile.transform.GetChild(0).name);
		// Light sets the mask target to 5.5; map sets the mini-map camera's depth to 0 and shows
		// its background.
		Assert.Equal(5.5f, Object.FindObjectOfType<mask>().target_size.x);
		Assert.Equal(0f, Find("mini_map").GetComponent<Camera>().depth);
		Assert.True(Find("view_map_bg").renderer.enabled);
		Do("tap item_show", "wait 30");
		Assert.Equal(-6f, Find("item_window").transform.localPosition.y, 1);
	}
}
