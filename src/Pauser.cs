/*
 * Pauses and resumes every registered Pauser by disabling the Behaviours in its hierarchy that are
 * enabled at pause time, then re-enabling just those. Instances join the static list in Start and
 * leave it in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Pauser : MonoBehaviour {
	
	static List<Pauser> targets = new List<Pauser>();
	private Behaviour[] pauseBehavs;

	public static bool is_pause = false;
	
	void Start(){
		targets.Add(this);
	}
	void OnDestroy(){
		targets.Remove(this);
	}

	void OnPause() {
		// A second pause would find everything already disabled and overwrite the saved list, so
		// resume could no longer restore it.
		if (this.pauseBehavs != null)
			return;

		this.pauseBehavs = Array.FindAll(
			this.GetComponentsInChildren<Behaviour>(),
			  delegate(Behaviour obj) { return obj.enabled; }
			);
		
		foreach (Behaviour behav in this.pauseBehavs)
		{
			behav.enabled = false;
		}
	}
	void OnResume() {
		if (this.pauseBehavs == null)
			return;
		
		foreach (Behaviour behav in this.pauseBehavs)
		{
			behav.enabled = true;
		}
		this.pauseBehavs = null;
	}
	
	public static void Pause() {
		is_pause = true;
		foreach (Pauser target in targets)
		{
			target.OnPause();
		}
	}
	
	public static void Resume() {
		is_pause = false;
		foreach (Pauser target in targets)
		{
			target.OnResume();
		}
	}

}
