using UnityEngine;

public class CreateTimer : MonoBehaviour {
	public int time;
	private int current_time;
	public GameObject object_data;
	void Start () {
		current_time = 0;
	}
	
	void Update () {
		// Counts frames, not seconds: time 60 spawns once, on the 62nd Update.
		if(current_time > time && object_data != null)
		{
			Instantiate(object_data);
			enabled = false;
		}
		current_time++;
	}
}
