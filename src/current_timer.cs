using UnityEngine;

public class current_timer : MonoBehaviour {

	public int digit_;
	private Animator animator;
	private int num_id;
	void Start () {
		animator = this.GetComponent<Animator>();
		num_id = Animator.StringToHash("num");
	}
	
	void Update () {
		int place = 1;
		int target = goal_timer.current_time;
		// place is 10 to the power digit_; with digit_ 1 and time 345: 345 % 100 = 45, then 45 / 10
		// = 4.
		for( int i = 0; i < digit_; i++ )
		{
			place *= 10;
		}
		target %= place*10;
		if(digit_>0)
		target /= place;
		animator.SetInteger(num_id, target);
	}
}
