using UnityEngine;

/// <summary>
/// Door goal that needs the stage key and moves straight to the result scene.
/// </summary>
public class goal_key : MonoBehaviour {

    private bool game_end = false;
    void Start()
    {
        game_end = false;
        is_lock = false;
    }

    /// <summary>
    /// Static so item_key can unlock it without a reference; cleared at stage start and on use.
    /// </summary>
    private static bool is_lock = false;
	// Update is called once per frame
	void Update () {
        if (game_end)
        {
            FindObjectOfType<Player>().transform.position = this.transform.position;
        }
	}
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player" && is_lock)
        {
            game_end = true;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(2);
            Player.SetIsMove(false);
            is_lock = false;
            // Stage number advances before the scene change, so the result scene sees the next
            // stage.
            SaveManager.AddCurrentStage(1);
            SceneChanger.ChangeScene("05.result");
            c.transform.position = this.transform.position;
        }
    }
    public static void UnlockDoor()
    {
        is_lock = true;
    }
}
