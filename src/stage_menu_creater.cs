using UnityEngine;

public class stage_menu_creater : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Spawns the player prefab at the origin for the stage menu.
        GameObject give_object = Resources.Load("Prefabs/player/player") as GameObject;
        Instantiate(give_object, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
