/*
 * Each frame hides child 0 while object_animal.animal_max is zero and child 2 while
 * goal_timer.finish_time_ is zero, and shows each of them otherwise.
 */
using UnityEngine;

public class animal_count_show : MonoBehaviour {

	void Update () {
		if(object_animal.animal_max == 0)
			transform.GetChild(0).gameObject.SetActive(false);
		else
			transform.GetChild(0).gameObject.SetActive(true);
		if(goal_timer.finish_time_ == 0)
			transform.GetChild(2).gameObject.SetActive(false);
		else
			transform.GetChild(2).gameObject.SetActive(true);
	}
}
