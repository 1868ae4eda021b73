using UnityEngine;

public class StageSelect : MonoBehaviour {

	public int max_move = 3;

	Vector3 old_position;
	bool is_touch;

	// Use this for initialization
	void Start () {
		SaveManager.DataLoad();
		
		TouchControler.Create();

		is_touch = false;

		int current_stage = SaveManager.FindSaveData().current_stage;

		// These checks run in order, so a stage above 31 ends at position 2. The second call
		// overrides the first.
		if(current_stage > 17)
			team_mover.SetPos(1);
		
		if(current_stage > 31)
			team_mover.SetPos(2);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 vector = Vector2.zero;



		float offset_x = FindObjectOfType<team_mover>().GetOffsetX();
		// Squaring compares magnitude: below 0.01 means the offset is within ±0.1.
		offset_x *= offset_x;
		// old_position is taken once per press and kept for the whole drag; a press or a release
		// while the team still moves counts too.
		if(Input.GetMouseButtonDown(0) && !is_touch)
		{
			old_position = Input.mousePosition;
			is_touch = true;
		}
		else if(!Input.GetMouseButton(0))
			is_touch = false;

		if(offset_x < 0.01)	//ある程度停止してからじゃないと動かないようにぬ
		{
			if(Input.GetMouseButton(0))
			{
				//right
				if(old_position.x > Input.mousePosition.x + 10)		//ディレイ掛けないと画面端からの移動が暴れまわる
				{
					vector.x = -0.1f;
					team_mover.SetVector(vector, max_move);

				}
			
				//left
				if(old_position.x < Input.mousePosition.x - 10)	//ディレイ掛けないと画面端からの移動が暴れまわる
				{
					vector.x = 0.1f;
					team_mover.SetVector(vector, max_move);
				}

			}
		}
	}

	void OnDestroy()
	{
		//セーブデータの保存
		SaveManager.DataSave();
	}
}
