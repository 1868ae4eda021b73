/*
 * Shows the first child only while the saved current stage lies within min to max, both ends
 * inclusive, checked once at start.
 */
using UnityEngine;

public class CheckStage : MonoBehaviour {

	public int min;
	public int max;

	// Use this for initialization
	void Start () {

		int current_stage = SaveManager.FindSaveData().current_stage;

		if(current_stage < min || max < current_stage)
			this.transform.GetChild(0).active = false;
		else
			this.transform.GetChild(0).active = true;
	}
}
