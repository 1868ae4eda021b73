using UnityEngine;

public class DeleteData : MonoBehaviour{

	// Use this for initialization
	void Start () {
        // Saves on scene start; the save is done inside SaveManager.DataSave.
        SaveManager.DataSave();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
