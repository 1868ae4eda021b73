/*
 * Collectible animal that follows the player: each instance counts itself in animal_max, is
 * counted in animal_current when the player's aura first touches it, and after the aura leaves, it
 * trails the player and turns to face its motion. The static counters and is_all_get feed the goal
 * scripts.
 */
using UnityEngine;

public class object_animal : MonoBehaviour {
    public static int animal_max;
    public static int animal_current;
    public static bool is_all_get = false;
    private bool is_get;

    private Vector3 target;
    private bool is_move;

    Animator animator;
    int id;

    void Start()
    {
        // animal_max grows once per instance at Start, and OnDestroy zeroes it for the next stage.
        animal_max++;
        is_get = false;
        is_move = false;
        animator = GetComponent<Animator>();
        id = Animator.StringToHash("type");
    }
    void Update()
    {
        // Every uncollected animal clears the flag each frame, so it stays true only once all are
        // collected, when any aura contact sets it again.
        if (!is_get)
        {
            is_all_get = false;
        }
        else if (is_move)
        {
            // Each frame the animal moves 10% of the way to the target, and the target is
            // refreshed after the step, so it lags the player by a frame.
            Vector3 vec = target - this.transform.position;
            this.transform.position += vec * 0.1f;
            target = FindObjectOfType<Player>().transform.position;

            // Angles strictly between -70 and 70 give 2, beyond 110 or -110 give 3, between 70 and
            // 110 give 1, and the rest, including exactly 70 or 110, give 0; a move of (0, 1) is
            // 90 degrees, giving 1.
            float rot = Mathf.Rad2Deg * Mathf.Atan2(vec.y, vec.x);

            if (-70 < rot && rot < 70)
            {
                animator.SetInteger(id, 2);
            }
            else if (110 < rot || rot < -110)
            {
                animator.SetInteger(id, 3);
            }
            else if (70 < rot && rot < 110)
            {
                animator.SetInteger(id, 1);
            }
            else
            {
                animator.SetInteger(id, 0);
            }
        }
        // During a hole fall or a warp, collected animals snap onto the player.
        if(floor_hall.is_hall && is_get){
            transform.position = FindObjectOfType<Player>().transform.position;
        }
        if (floor_warp.is_warp && is_get)
        {
            transform.position = FindObjectOfType<Player>().transform.position;
        }
    }
    void OnDestroy()
    {
        animal_max = 0;
        animal_current = 0;
    }
    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.tag == "PlayerAula")
        {
            // is_get makes each animal count toward animal_current only once.
            if (!is_get)
            {
                FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.HEART, true);
                animal_current++;
            }
            target = c.gameObject.transform.position; 
            is_get = true;
            is_all_get = true;
        }
    }
    void OnCollisionExit2D(Collision2D c)
    {
        if (c.gameObject.tag == "PlayerAula")
        {
            // Following starts only once aura contact ends.
            is_move = true;
        }
    }
    public bool get()
    {
        return is_get;
    }
    public void SetDirection(int direction)
    {
        animator.SetInteger(id, direction);
    }
}
