using UnityEngine;

public class NumberMesh : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//アニメーターとパラメーターを取得
		animator = this.GetComponent<Animator>();
		// Caches the parameter hash. SetNum before Start finds no animator.
		num_id = Animator.StringToHash("num");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetNum( int value )
	{
		animator.SetInteger(num_id, value);
	}

	//数字表示用アニメーター
	Animator animator;
	int		num_id;
}
