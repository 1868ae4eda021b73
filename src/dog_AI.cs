/*
 * Moves 0.01 units per frame in its direction while its object_animal's get() is false, and
 * reports the direction to it as an int. A Wall contact reverses it and starts a 50-frame wait,
 * during which further walls are ignored. After the wait it turns perpendicular, picking either
 * side at random.
 */
using UnityEngine;

public class dog_AI : MonoBehaviour 
{
	private bool _Active = true;
	
	private Vector3 _Speed = new Vector3( 0.0f, 0.0f, 0.0f);
	private object_animal animal;
	
	private bool HitWall = false;
	private int frame;
	
	public enum DIRECTION
	{
		DOWN, UP, RIGHT, LEFT
	}
	
	private DIRECTION direction = DIRECTION.DOWN;

	void Start()
	{
		animal = GetComponent<object_animal> ();
	}
	void Update() 
	{
		// Overwritten each frame from object_animal, so SetActive lasts only until the next
		// Update.
		_Active = !GetComponent<object_animal>().get();
		if( _Active )
		{
			animal.SetDirection((int)direction);
			switch( direction )
			{
			case DIRECTION.DOWN:
				_Speed.y = -0.01f;
				_Speed.x = 0.0f;
				break;
			case DIRECTION.UP:
				_Speed.y = 0.01f;
				_Speed.x = 0.0f;
				break;
			case DIRECTION.LEFT:
				_Speed.x = -0.01f;
				_Speed.y = 0.0f;
				break;
			case DIRECTION.RIGHT:
				_Speed.x = 0.01f;
				_Speed.y = 0.0f;
				break;
			default:
				_Speed *= 0.0f;
				break;
			}
			if( HitWall )
			{
				frame++;
				if( frame >= 50 )
				{
					// Random.Range with int bounds excludes the maximum, so Rand is 0 or 1 with
					// equal odds.
					int Rand = (Random.Range(0, 2));
					if( direction == DIRECTION.UP || direction == DIRECTION.DOWN )
						{direction = ( Rand == 0 ) ? DIRECTION.RIGHT : DIRECTION.LEFT;}
					else
						{direction = ( Rand == 0 ) ? DIRECTION.UP : DIRECTION.DOWN;}
					HitWall = false;
				}
			}
			// Translate moves in local space by default, so a rotated dog moves along its own
			// axes.
			transform.Translate( _Speed );
		}
	}
	
	void OnCollisionEnter2D( Collision2D other )
	{
		if(!HitWall)
		{
			if( other.gameObject.tag == "Wall" )
			{
				switch( direction )
				{
				case DIRECTION.DOWN:
					direction = DIRECTION.UP;
					break;
				case DIRECTION.UP:
					direction = DIRECTION.DOWN;
					break;
				case DIRECTION.RIGHT:
					direction = DIRECTION.LEFT;
					break;
				case DIRECTION.LEFT:
					direction = DIRECTION.RIGHT;
					break;
				default:
					break;
				}
				HitWall = true;
				frame = 0;
			}
		}
	}
	
	public void SetActive( bool flag )
	{
		_Active = flag;
	}
	
	public bool Active()
	{
		return _Active;
	}
	
	public void SetDirection( DIRECTION dir )
	{
		direction = dir;
	}
}
