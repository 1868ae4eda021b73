/*
 * Shows the entry of animator whose index equals the given STATE and hides the rest. A timed
 * SetState blocks later calls for visibleFrame Updates, then clears the state to NONE.
 */
using UnityEngine;

public class char_icon_manager : MonoBehaviour {
	public enum STATE
	{
		NONE,
		PUSH,
		SLIP,
		BRIGHT,
		DARK,
		WARP,
		HOLE,
		HEART,
		HAPPY,
		MONEY,
		MAX,
	};
	private bool Timed = false;
	private STATE _State = STATE.NONE;
	private int frame;
	public int visibleFrame = 60;
	public GameObject[] animator;

	void Start () {
	
	}
	
	void Update () {
		if( Timed )
		{
			frame--;
			if( frame <= 0 )
			{
				_State = STATE.NONE;
				Timed = false;
				AllFalse();
			}
		}
	}

	public STATE State()
	{
		return _State;
	}

	public void SetState( STATE state, bool timed = false )
	{
		if( !Timed )
		{
			_State = state;
			AllFalse();
			// The state's ordinal indexes animator, so the array needs an entry at that index.
			if( animator[(int)_State] != null )
			{
				animator[(int)_State].SetActive( true );
			}
			Timed = timed;
			if( Timed )
				frame = visibleFrame;
		}
	}

	void AllFalse()
	{
		for( int i = 0; i < animator.Length; i++ )
		{
			if( animator[i] != null )
			{
				animator[i].SetActive( false );
			}
		}
	}
}
