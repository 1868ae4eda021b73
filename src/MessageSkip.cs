/*
 * Pressing this object changes to the scene that StoryController.instance holds in nextScene.
 */
using UnityEngine;

public class MessageSkip : MonoBehaviour {

	void OnMouseDown() {
		SceneChanger.ChangeScene(StoryController.instance.nextScene);
	}
	
}
