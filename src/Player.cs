/*
 * Drives the player's rigidbody from TouchControler input each frame while Game.is_clear is unset.
 * It picks the walk animation from the touch icon's angle and drains player_hp by speed. Static
 * fields let other scripts stop movement, change slip, or start a reset or warp. During a reset or
 * warp, Update shrinks the player, teleports it to target_pos and restores the camera background
 * saved by SetResetPos or WarpPos.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static Player instance;
	public float damage_speed_ = 0.001f;
	public bool is_acceleration = true;
	public float default_value = 0.5f;
	public GameObject life_mater;
	public bool is_hp_ = false;
	public GameObject hp_mater_;
	public GameObject hp_frame_;
	public static int get_money;
	public static Vector3 first_pos;
	private static Vector2 move_velocity;
	public static Vector3 target_pos;
	public static bool reset_pos;
	public static bool is_move = true;
	public static bool is_slip = false;
	public static float slip_value = 0.9f;
	public float moveSpeed;
	private Animator animator;
	private int type_id;
	void Start () {
		instance = this;
		if(!is_hp_)
		{
			hp_mater_.SetActive(false);
			hp_frame_.SetActive(false);
		}
		else
		{
			hp_mater_.SetActive(true);
			hp_frame_.SetActive(true);
		}
		get_money = 0;
		animator = GetComponent<Animator>();
		type_id = Animator.StringToHash("type");
		is_slip = false;
		is_move = true;
		first_pos = transform.position;
		move_velocity = Vector2.zero;
		icon_manager = GetComponentInChildren<char_icon_manager>();
		icon_manager.SetState(char_icon_manager.STATE.NONE);
	}
	
	void Update () {
		if(!Game.is_clear)
		{
			if(reset_pos)
			{
				rigidbody2D.velocity = Vector2.zero;
				// Scale drops by 10% per frame, so from 1 it passes below 0.1 after 22 frames
				// (0.9^22 ≈ 0.098).
				transform.localScale*=0.9f;
				if(transform.localScale.x<0.1f)
				{
					transform.position = target_pos;
					reset_pos = false;
					Camera.main.camera.backgroundColor = default_bg_color;
				}
			}
			else
			{
				floor_hall.is_hall = false;
				// Closes 60% of the gap to full size each frame, so the player regrows after a
				// warp.
				transform.localScale += (Vector3.one - transform.localScale)*0.6f;
				Vector2 velocity = Vector2.zero;
				if(is_move && TouchControler.instance!=null)
				{
					if(is_acceleration)
					{
						velocity.x+=TouchControler.GetMoveValue().x;
						velocity.y+=TouchControler.GetMoveValue().y;
					}
					else
					{
						// Non-analog mode keeps only the sign of each axis, giving -1, 0 or 1.
						if(TouchControler.GetMoveValue().x != 0)
							velocity.x+=Mathf.Abs(TouchControler.GetMoveValue().x)/TouchControler.GetMoveValue().x;
						if(TouchControler.GetMoveValue().y != 0)
							velocity.y+=Mathf.Abs(TouchControler.GetMoveValue().y)/TouchControler.GetMoveValue().y;
					}
					float limit = 1;
					if(velocity.x>limit)
						velocity.x = limit;
					if(velocity.x<-limit)
						velocity.x = -limit;
					if(velocity.y>limit)
						velocity.y = limit;
					if(velocity.y<-limit)
						velocity.y = -limit;
					float rotation = TouchControler.icon_rot.z;
					AllocMem.debug_data = rotation.ToString();
					float speed = 0.5f;
					// Angle bands give the same animation types as MovePlayer: 2 right, 3 left, 1
					// up, and 0 down, which also catches exactly ±70 and ±110. Animation speed is
					// at least 0.5, otherwise twice the input on that axis plus 0.2, so full right
					// input plays at 2.2.
					if(-70 < rotation && rotation < 70)
					{
						animator.SetInteger(type_id, 2);
						if(speed<velocity.x * 2 + 0.2f)
							speed = velocity.x * 2 + 0.2f;
					}
					else if(110 < rotation || rotation < -110)
					{
						animator.SetInteger(type_id, 3);
						if(speed<-(velocity.x*2)+0.2f)
							speed = -(velocity.x*2)+0.2f;
					}
					else if(70 < rotation && rotation < 110)
					{
						animator.SetInteger(type_id, 1);
						if(speed<velocity.y * 2+0.2f)
							speed = velocity.y * 2+0.2f;
					}
					else
					{
						animator.SetInteger(type_id, 0);
						if(speed<-(velocity.y * 2) + 0.2f)
							speed = -(velocity.y * 2) + 0.2f;
					}
					animator.speed = speed;
				}
				// Input is added, damped by slip_value or default_value before it is applied, and
				// damped by 0.8 after. With default_value 0.5 and steady input, the applied speed
				// settles at moveSpeed / 1.2, about 2.5 for moveSpeed 3.
				move_velocity+= velocity*moveSpeed;
				if(is_slip)
				{
					move_velocity*=slip_value;
				}
				else
				{
					move_velocity*=default_value;
				}
				rigidbody2D.velocity = move_velocity;
				player_hp.current_hp -= Vector3.Distance(Vector3.zero,move_velocity)*damage_speed_;
				move_velocity*=0.8f;
			}
		}
	}
	public static void ResetMoney()
	{
		// Removes get_money from SaveManager's current money total.
		SaveManager.AddCurrentMoney(-Player.get_money);
	}
	/// <summary>
	/// Shifts localPosition directly by the vector, bypassing move_velocity and the rigidbody.
	/// </summary>
	public void AddVelocity(Vector2 velocity)
	{
		// このメモリを初期化
		Vector3 addvec = Vector3.zero;
		
		// addvec = velocity
		addvec.x = velocity.x;
		addvec.y = velocity.y;
		
		// 自分の位置を足す
		transform.localPosition += addvec;
	}
	public static void SetSlipValue(float value)
	{
		slip_value = value;
	}
	public static void SetIsMove(bool flag)
	{
		is_move = flag;
	}
	public static void SetResetPos()
	{
		reset_pos = true;
		target_pos = first_pos;
		// Update restores the background saved here when the shrink finishes.
		default_bg_color = Camera.main.camera.backgroundColor;
		Camera.main.camera.backgroundColor = new Color(0,0,0,0);
	}
	public static void WarpPos(Vector3 target)
	{
		reset_pos = true;
		// Only x and y change, so target_pos keeps its previous z.
		target_pos.x = target.x;
		target_pos.y = target.y;
		default_bg_color = Camera.main.camera.backgroundColor;
		Camera.main.camera.backgroundColor = new Color(0,0,0,0);
	}
	public void SetLifeMater(bool is_active)
	{
		life_mater.SetActive(is_active);
	}
	public void MovePlayer(int vector)
	{
		Vector2 velocity = Vector2.zero;
		// The codes are 0 up, 1 down, 2 left and 3 right. Other values add no input but still damp
		// and apply the momentum, and this path always uses default_value, even while slipping.
		switch(vector)
		{
		case 0:
			velocity.y ++;
			animator.SetInteger(type_id, 1);
			break;
		case 1:
			velocity.y --;
			animator.SetInteger(type_id, 0);
			break;
		case 2:
			velocity.x --;
			animator.SetInteger(type_id, 3);
			break;
		case 3:
			velocity.x ++;
			animator.SetInteger(type_id, 2);
			break;
		}
		move_velocity+= velocity*moveSpeed;
		move_velocity*=default_value;
		rigidbody2D.velocity = move_velocity;
		move_velocity*=0.8f;
	}
	private static Color default_bg_color;
	private char_icon_manager icon_manager;
}
