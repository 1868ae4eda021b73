/*
 * Destroys object_data when a collision starts with an object tagged target_tag.
 */
using UnityEngine;

public class DeleteHit : MonoBehaviour {
	public GameObject object_data;
	public string target_tag;
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == target_tag)
		{
			Destroy(object_data);
		}
	}
}
