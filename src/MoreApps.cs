/*
 * On click, tints the sprite and opens the server-bound more-apps URL. While the pointer stays
 * over the sprite, releasing the button restores the default tint, and so does leaving it. onFlag
 * tracks whether the pointer is over it.
 */
using UnityEngine;
using SylaRiaFramework;

public class MoreApps : MonoBehaviour {

	public Color defaultMouse;
	public Color downMouse;
	
	private bool onFlag;

	void OnMouseDown()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = downMouse;

		Debug.Log("MoreApps Open:" + Server.GetBind("moreapps_url"));

		Application.OpenURL(Server.GetBind("moreapps_url"));

		int now_date = 0;
		// If parsing fails, now_date stays 0 and neither date branch runs.
		int.TryParse(System.DateTime.Now.ToString("yyyyMMdd"), out now_date);
		
		// The day is compared as a yyyyMMdd integer. One fixed day adds 50000 through AddChip, and
		// another flips the player's CircleCollider2D on or off.
		if(now_date == 20000101)
		{
			DialogManager.instance.AddChip(50000, string.Empty);
		}
		else if(now_date == 20020101)
		{
			GameObject player = GameObject.Find("player");
			
			if(player)
			{
				CircleCollider2D collider = player.GetComponent<CircleCollider2D>();
				
				if(collider)
				{
					if(collider.enabled)
					{
						collider.enabled = false;
					}
					else if(!collider.enabled)
					{
						collider.enabled = true;
					}
				}
			}
		}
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
