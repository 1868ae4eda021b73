 /*
  * Floor tile that leaves a footprint once the static is_after_foot flag is set: when the player
  * walks off, it spawns the chenge_name prefab turned toward the exit side and then removes
  * itself.
  */
 using UnityEngine;

public class floor : MonoBehaviour {
    
	void Start () {
        Vector3 pos = transform.position;
        pos.z = 0.1f;
        transform.localPosition = pos;
	}

    public static bool is_after_foot = false;
    public string chenge_name;

    void OnTriggerExit2D(Collider2D c)
    {
        if (is_after_foot && c.tag == "Player")
        {
            //角度設定
            Vector3 player_pos = c.transform.position - transform.position;

            Vector3 set_angle = Vector3.zero;
            Quaternion set_rotation = Quaternion.identity;

            // Atan2 gives the angle from tile to player, and the net offset is -60 degrees, so a
            // player straight above (90) gives a z rotation of 30.
            set_angle.z = Mathf.Atan2(player_pos.y, player_pos.x) * Mathf.Rad2Deg - 90f + 30f;
            set_rotation.eulerAngles = set_angle;

            //posz
            Vector3 set_pos = transform.position;
            set_pos.z -= 0.01f;

            //生成
            GameObject give_object = Instantiate(Resources.Load("Prefabs/field/" + chenge_name), set_pos, set_rotation) as GameObject;
            give_object.transform.localScale = transform.localScale;
            give_object.name = "foot";
            give_object.transform.parent = this.transform;
            // Destroy(this) removes only this component, so the tile stays but can spawn no second
            // footprint.
            Destroy(this);
        }
    }
}
