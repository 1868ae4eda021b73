/*
 * Counts Update calls and destroys object_data once the count exceeds time.
 */
using UnityEngine;

public class DeleteTimer : MonoBehaviour {
	public int time;
	private int current_time;
	public GameObject object_data;
	void Start () {
		current_time = 0;
	}
	
	void Update () {
		if(current_time > time)
		{
			Destroy(object_data);
		}
		current_time++;
	}
}
