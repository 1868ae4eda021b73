using UnityEngine;

public class SetItemNum : MonoBehaviour {
	public int type;
	public TextMesh text_mesh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Read every frame so the label follows counts changed elsewhere; any other type leaves
		// the text unchanged.
		switch(type){
		case 0:
			text_mesh.text = SaveManager.FindSaveData().item_foot.ToString();
			break;
		case 1:
			text_mesh.text = SaveManager.FindSaveData().item_light.ToString();
			break;
		case 2:
			text_mesh.text = SaveManager.FindSaveData().itme_map.ToString();
			break;
		default:
			break;
		}
	}
}
