/*
 * Loads the event prefab named after the saved current stage, such as "event3" for stage 3, and
 * parents a copy under this object; a stage with no such prefab gets nothing.
 */
using UnityEngine;

public class event_manager : MonoBehaviour {
    void Start()
    {
        int id = SaveManager.FindSaveData().current_stage;
        GameObject give_object = Resources.Load("Prefabs/event/event" + id.ToString()) as GameObject;
        if (give_object != null)
        {
            give_object = Instantiate(give_object) as GameObject;
            give_object.transform.parent = this.transform;
        }
    }
    void Update()
    {

    }
}
