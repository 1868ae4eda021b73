/*
 * Each frame, sets the Animator integer num to the remaining animal count, animal_max minus
 * animal_current; for example, 5 minus 2 gives 3.
 */
using UnityEngine;


public class animal_current : MonoBehaviour {
	
	Animator animator = null;
	int num_id;
	
	void Start () {
		animator = GetComponent<Animator>() ;
		num_id = Animator.StringToHash("num");
	}
	
	void Update () {

		animator.SetInteger(num_id ,object_animal.animal_max-object_animal.animal_current);
	}
}
