/*
 * Light mask whose scale eases toward target_size each frame. Floor tiles set the target through
 * SetAtomization, which picks a slow speed for growing and a fast one for shrinking.
 */
using UnityEngine;

public class mask : MonoBehaviour {
    private bool is_atomization;
    public Vector3 target_size = Vector3.zero;

    private float atomiz_speed;

    void Start()
    {
        is_atomization = false;
        atomiz_speed = 0.01f;
    }

    void Update()
    {
        // Scaling from 1 toward 5 gains 0.04 in the first frame at speed 0.01, and 0.4 at speed
        // 0.1.
        transform.localScale += (target_size - transform.localScale) * atomiz_speed;
    }

    public void AddAtomization(Vector3 value)
    {
        target_size += value;

        // AddAtomization never lets the target's x or y fall below 1.25.
        if (target_size.x < 1.25f)
        {
            target_size.x = 1.25f;
        }
        if (target_size.y < 1.25f)
        {
            target_size.y = 1.25f;
        }
    }
    public void SetAtomization(Vector3 value)
    {
        is_atomization = true;
        target_size = value;
        // Only x is compared to choose the speed.
        if (transform.localScale.x < value.x)
        {
            atomiz_speed = 0.01f;
        }
        else
        {
            atomiz_speed = 0.1f;
        }
    }
    public bool IsAtomization(){return is_atomization;}
}
