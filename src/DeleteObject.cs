/*
 * Destroys the assigned object when this object's collider is clicked.
 */
using UnityEngine;

public class DeleteObject : MonoBehaviour {

	//削除するオブジェクト
	public GameObject delete_object;

	void OnMouseDown()
	{
		Destroy(delete_object);
	}
}
