/*
 * Spawns a copy of object_data whenever a collision starts with an object tagged target_tag.
 */
using UnityEngine;

public class CreateHit : MonoBehaviour {
	public GameObject object_data;
	public string target_tag;

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == target_tag)
		{
			Instantiate(object_data);
		}
	}
}
