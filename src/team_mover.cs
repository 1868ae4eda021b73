/*
 * Slides a row of panels sideways: each panel's spot is the first panel's start x plus 6.3 for
 * each ID step past the shared move_count, and it eases toward that spot. SetVector moves
 * move_count from a swipe, keeping it between 0 and max-1.
 */
using UnityEngine;

public class team_mover : MonoBehaviour {
    public static int move_count = 0;

    public int ID;

    private static Vector2 vector;
    private static Vector3 start_pos;
    private Vector3 destPos;
    // Use this for initialization
    void Start()
    {
        // Each panel's Start resets the shared count, so the row opens on the first panel.
        move_count = 0;
        if (ID == 0)
        {
            // Only ID 0 records the origin, so all panels measure from the same point.
            start_pos = this.transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        float sectionSize = 6.3f;

        // With start x 0, ID 2 and move_count 1, the spot is x 6.3.
        sectionSize *= ID - move_count;
        destPos = start_pos;
        destPos.x += sectionSize;
        this.transform.position += (destPos - this.transform.position) * 0.2f;
    }

    public static void SetPos(int count)
    {
        move_count = count;
    }

    public static void SetVector(Vector2 value, int max)
    {
        // A negative x advances unless already at max-1; any other value steps back unless already
        // at 0.
        if (value.x < 0)
        {
            if (move_count == max - 1)
            {
                
            }
            else
            {
                move_count++;
            }
        }
        else if (move_count != 0)
        {
            move_count--;
        }

        vector = value;
    }
    public float GetOffsetX()
    {
        return destPos.x - this.transform.position.x;
    }
}
