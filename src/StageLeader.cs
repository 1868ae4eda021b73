/*
 * Builds a stage from a CSV text asset chosen by the stage folder binding and the saved current
 * stage. The header row gives the life-meter flag, HP, goal time, goal prefab and object prefab
 * names. The other rows form a grid of integer object IDs plus optional G and P markers. Start
 * parses the grid into the static stage_data, lays background tiles, places objects under per-type
 * containers, scatters coins on free cells, and then places the goal and the player, at random
 * where no marker is given.
 */
using UnityEngine;
using System.Collections.Generic;
using SylaRiaFramework;

public class StageLeader : MonoBehaviour {

	struct OBJECT_DATA{
		string name;
		Vector3 pos;
	}

	/// <summary>
	/// Grid centre in world units, readable by other scripts and set in Start from the grid size.
	/// </summary>
	public static Vector3 center_pos = Vector3.zero;
	/// <summary>
	/// Row-major grid indexed (y-1)*x_max+x for CSV row y; 0 is free, other values are object IDs,
	/// and coin cells are set to 1.
	/// </summary>
	private static int[] stage_data;
	public float road_size;

	public float default_hp = 80.0f;

	// Use this for initialization
	void Start () {
		int x_max = 0;
		int y_max = 0;

		string fold = "CSV/stage";
		string stage_folder = Server.GetBind("stage_folder_name");
		string stage_number = "/stage";
		SaveManager.SAVE_DATA save_data = SaveManager.FindSaveData();

		var csv = Resources.Load ( fold +stage_folder+stage_number + save_data.current_stage.ToString() ) as TextAsset;
		// Normalising CRLF first keeps a stray carriage return out of the last cell of each row.
		var csvLines = csv.text.Replace( "\r\n", "\n" ).Split ( '\n' );

		var lines = new List<string>( csvLines );

		// Header cells as read below: 0 is the life-meter flag, 1 HP, 2 goal time, 3 goal prefab,
		// and 5, 7, 9 and so on the object prefab names.
		var header_cells = lines[0].Split (","[0]);

		int obj_num = 0;
		// Only cells from 4, the object list, count; an empty hp cell does not end it.
		for(int l = 4; l < header_cells.Length; l++){
			if(header_cells[l] == string.Empty){
				// The last empty cell wins; e.g. an empty cell at 10 gives (10-4)/2 = 3 objects.
				obj_num = (l-4)/2;
			}
		}
		if(obj_num == 0){
			// No empty cell: e.g. 10 or 11 cells give 3.
			obj_num = (header_cells.Length - 4)/2;
		}

		string[] obj_str = new string[obj_num];
		string goal_type = header_cells[3];
		int goal_time = 0;
		int.TryParse(header_cells[2],out goal_time);
		// obj_str[0] is the background base name, and entry o names the prefab for grid value o.
		for(int o = 0;o < obj_num;o++){
			obj_str[o] = header_cells[(5+o*2)];
		}

		int obj = 1;
		// room[0] holds the floor tiles, the middle slots the object containers, and the last used
		// slot the coins.
		GameObject[] room = new GameObject[obj_num+1];
		Vector3 pos = new Vector3(0,0,0);
		//床
		room[0] = Instantiate((Resources.Load("Prefabs/dummy") as GameObject),pos,Quaternion.identity) as GameObject;
		room[0].name = "room[floor]";
		//障害物
		for(; obj < obj_num; obj++){
			if(obj_str[obj] != string.Empty && obj_str[obj] != "object_rock" &&  obj_str[obj].IndexOf("animal") == -1){
				GameObject ob = Resources.Load("Prefabs/field/"+obj_str[obj]) as GameObject;
				room[obj] = Instantiate((Resources.Load("Prefabs/dummy") as GameObject),pos,Quaternion.identity) as GameObject;
				room[obj].name = "room["+obj_str[obj]+"]";
				// The container copies the prefab's tag and body settings because the pieces
				// parented under it drop their own Rigidbody2D.
				room[obj].tag = ob.tag;
				if(ob.rigidbody2D != null){
					room[obj].AddComponent<Rigidbody2D>();
					room[obj].rigidbody2D.mass = ob.rigidbody2D.mass;
					room[obj].rigidbody2D.drag = ob.rigidbody2D.drag;
					room[obj].rigidbody2D.gravityScale = ob.rigidbody2D.gravityScale;
					room[obj].rigidbody2D.fixedAngle = ob.rigidbody2D.fixedAngle;
					room[obj].rigidbody2D.isKinematic = ob.rigidbody2D.isKinematic;
					room[obj].rigidbody2D.interpolation = ob.rigidbody2D.interpolation;
					room[obj].rigidbody2D.sleepMode = ob.rigidbody2D.sleepMode;
					room[obj].rigidbody2D.collisionDetectionMode = ob.rigidbody2D.collisionDetectionMode;
				}
			}
		}
		//お金
		room[obj] = Instantiate((Resources.Load("Prefabs/dummy") as GameObject),pos,Quaternion.identity) as GameObject;
		room[obj].name = "room[money]";

		var first_row_cells = lines[1].Split (","[0]);
		// Width is the index of the first empty cell in row 1, so a,b,c,, gives 3; with no empty
		// cell it is the full count.
		for(int x = 0; x < first_row_cells.Length; x++){
			if(first_row_cells[x] == string.Empty){
				x_max = x;
				x = first_row_cells.Length;
			}
		}
		if(x_max == 0){
			x_max = first_row_cells.Length;
		}
		y_max = lines.Count - 2;

		// Halves are integer: with x_max 9 and road_size 2, x is 4*2 = 8; with y_max 8, y is 4*-2
		// - 2 = -10, since row y sits at -y*road_size.
		center_pos.x = (float)(x_max/2) * road_size;
		center_pos.y = (float)(y_max/2) * -road_size - road_size;
		center_pos.z = -1;

		stage_data = new int[x_max*y_max];
		int empty_count = 0;
		bool find_goal = false;//ゴール
		bool find_player = false;//プレイヤー
		Vector3 goal = Vector3.zero;
		Vector3 player = Vector3.zero;
		
		for(int y = y_max; y > 0 ; y--){
			var row_cells = csvLines[y].Split (","[0]);
			for(int x = 0 ; x < x_max ; x++){
				int cell_value = 0;
				// Empty cells count toward coin density and are read as free.
				if(row_cells[x] == string.Empty){
					empty_count++;
					row_cells[x] = "0";
				}
				if(int.TryParse(row_cells[x],out cell_value)){
					stage_data[(y-1)*x_max+x] = cell_value;
				}else{
					cell_value = 0;
					stage_data[(y-1)*x_max+x] = cell_value;
					// Only the first G and the first P in scan order (bottom row upward, left to
					// right) are used; any other text becomes free.
					if(row_cells[x] == "G" && !find_goal){
						find_goal = true;
						goal = new Vector3(x*road_size,-y*road_size,-0.2f);
						stage_data[(y-1)*x_max+x] = 0;
					}else if(row_cells[x] == "P" && !find_player){
						find_player = true;
						player = new Vector3(x*road_size,-y*road_size,0f);
						stage_data[(y-1)*x_max+x] = 0;
					}else{}
				}
			}
		}

		// Each tile is picked at random between prefabs named obj_str[0] plus 0 and plus 1.
		GameObject[] background = new GameObject[]{ Resources.Load("Prefabs/field/" + obj_str[0]+0) as GameObject
													, Resources.Load ("Prefabs/field/" + obj_str[0]+1) as GameObject};

		pos.x = 0; pos.y = 0;
		pos.z = 0.4f;
		for(int y = y_max; y > 0; y--){
			for(int x = 0 ; x < x_max ; x++){
				int i = UnityEngine.Random.Range(0,2);
				pos.x = x*road_size;
				pos.y = -y*road_size;
				GameObject paint = Instantiate(background[i],pos,Quaternion.identity) as GameObject;
				paint.transform.parent = room[0].transform;
				paint.name = obj_str[0];

				// Cells holding 1 lose the tile's BoxCollider2D; the renderer is enabled either
				// way.
				if(stage_data[(y-1)*x_max+x] == 1){
					BoxCollider2D col = paint.GetComponent<BoxCollider2D>();
					paint.renderer.enabled = true;
					Destroy(col);
					col = null;
				}else{
					paint.renderer.enabled = true;
				}
			}
		}

		pos = Vector3.zero;
		// One pass runs per object ID, and lower rows get a slightly smaller z.
		for(int o = 1 ; o < obj_num ; o++){
			for(int y = y_max; y > 0 ; y--){
				for(int x = 0 ; x < x_max ; x++){
					int n = stage_data[(y-1)*x_max+x];
					if(n == o ){
						pos.x = x*road_size;
						pos.y = -y*road_size;
						pos.z = -0.4f + -0.0001f*y;
						GameObject field_obj = Instantiate(Resources.Load( "Prefabs/field/" + obj_str[n])
						                                   as GameObject,pos,Quaternion.identity) as GameObject;
						if(field_obj.name != "object_rock(Clone)" && field_obj.name.IndexOf("animal") == -1){
							field_obj.transform.parent = room[n].transform;
							if(field_obj.rigidbody2D != null){
								Destroy(field_obj.rigidbody2D);
							}
						}

						if(field_obj.tag == "Wall"){
							field_obj.renderer.enabled = true;
						}
					}
				}
			}
		}

		int money_count = 0;
		// Coins are 2% of empty cells, truncated: 149 empty cells give 2.98, so 2 coins.
		float max = empty_count*0.02f;
		GameObject money_prefab = Resources.Load("Prefabs/field/item_money_small") as GameObject;
		pos.z = 0;
		while(money_count < (int)max){
			// The check reads row mo_y+1, so only grid rows 3 to y_max qualify, and the same cell
			// is then set to 1 so no two coins share it.
			int mo_x = UnityEngine.Random.Range(0,x_max);
			int mo_y = UnityEngine.Random.Range(2,y_max);
			if(stage_data[mo_x+mo_y*x_max]  == 0){
				mo_y++;
				money_count++;
				stage_data[mo_x+(mo_y-1)*x_max] = 1;
				pos.x = mo_x*road_size;
				pos.y = -mo_y*road_size;
				GameObject money = Instantiate(money_prefab,pos,Quaternion.identity) as GameObject;
				money.transform.parent = room[obj].transform;
			}
		}

		//プレイヤーとゴールの設置
		if(find_goal){
			GameObject ob = Instantiate(Resources.Load("Prefabs/field/"+goal_type) as GameObject,goal,Quaternion.identity) as GameObject;
			ob.name = goal_type;
			// Only a goal from a G cell gets the header goal time, on whichever timer component it
			// carries.
			goal_timer g = ob.GetComponent<goal_timer>();
			if(g!=null)
			{
				g.SetFinishTime(goal_time);
			}
			goal_time_animal ga = ob.GetComponent<goal_time_animal>();
			if(ga!=null)
			{
				ga.SetFinishTime(goal_time);
			}

		}else{
			// With no G, the goal goes on a random free cell chosen as for coins and gets no
			// finish time.
			while(true){
				int rand_x = UnityEngine.Random.Range(0,x_max);
				int rand_y = UnityEngine.Random.Range(2,y_max);
				if(stage_data[rand_x+rand_y*x_max]  == 0){
					++rand_y;
					find_goal = true;
					GameObject ob = Instantiate(Resources.Load("Prefabs/field/"+goal_type) as GameObject,new Vector3(rand_x*road_size,-rand_y*road_size,0),Quaternion.identity) as GameObject;
					ob.name = goal_type;
					break;
				}
			}
		}
		GameObject player_obj = null;
		if(find_player){
			player_obj = Instantiate(Resources.Load("Prefabs/player/player") as GameObject,player,Quaternion.identity) as GameObject;
			player_obj.name = "player";

		}else{
			// Uses the same free-cell test, which skips coin cells but not the randomly placed
			// goal.
			while(true){
				int rand_x = UnityEngine.Random.Range(0,x_max);
				int rand_y = UnityEngine.Random.Range(2,y_max);
				if(stage_data[rand_x+rand_y*x_max]  == 0){
					++rand_y;
					find_player = true;
					player_obj = Instantiate(Resources.Load("Prefabs/player/player") as GameObject,new Vector3(rand_x*road_size,-rand_y*road_size,(-0.1f)),Quaternion.identity) as GameObject;
					player_obj.name = "player";
					break;
				}
			}
		}
		int mater = 0;

		// A value of 1 in header cell 0 calls SetLifeMater(false) and leaves HP alone; any other
		// value sets HP from cell 1, or default_hp when that cell is 0 or not a number.
		int.TryParse(header_cells[0],out mater);

		if(mater == 1){
			player_obj.GetComponent<Player>().SetLifeMater(false);
		}else{
			player_obj.GetComponent<Player>().SetLifeMater(true);
			int hp = 0;
			int.TryParse(header_cells[1],out hp);
			if(hp != 0){
				player_hp.current_hp = (float)hp;
			}
			else{
				player_hp.current_hp = default_hp;
			}
		}
	}
	
	void OnDestroy () {
		// stage_data is static, so it is cleared when the stage object goes.
		stage_data = null;
	}
}
