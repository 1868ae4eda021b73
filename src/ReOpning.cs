/*
 * On click, stops sound 1, starts sound 0 and replays the opening animation by moving it to z -9
 * and setting its movei start flag.
 */
using UnityEngine;

public class ReOpning : MonoBehaviour {

    void OnMouseDown()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().StopAudio(1);
        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(0);

        GameObject op = GameObject.Find("opening_animation");
        op.transform.position = new Vector3(0.0f, 0.0f, -9.0f);
        movei animi = op.GetComponent<movei>();
        animi.is_start = true;
    }
}
