/*
 * On click, tints the sprite and posts the current stage's share image to LINE through
 * SocialConnector. onFlag restores the default tint when the pointer leaves, or when the button is
 * released while still over the sprite.
 */
using UnityEngine;

public class ShareLine : MonoBehaviour {

	public Color defaultMouse;
	public Color downMouse;

	private bool onFlag;

	void OnMouseDown()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = downMouse;
		
		int stage = SaveManager.FindSaveData().current_stage;
		// D3 pads the stage to three digits, so stage 7 gives share007.jpg under the persistent
		// data path.
		string path = string.Format(Application.persistentDataPath + "/share/share{0:D3}.jpg", stage);
		
		SocialConnector.PostMessage(SocialConnector.ServiceType.Line, string.Empty, string.Empty, path);
	}
	
	void OnMouseExit()
	{
		if (onFlag)
		{
			onFlag = false;
			this.gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
		}
	}
	
	void OnMouseOver()
	{
		if (!onFlag)
		{
			onFlag = true;
		}
	}
	
	void OnMouseUp()
	{
		if (onFlag)
		{
			this.gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
		}
	}
}
