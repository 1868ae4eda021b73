/*
 * Spawns a random animal prefab at this object's position, turns any bird or dog AI on it to head
 * left, and makes it hop on mouse input. Update carries jump_power, velocity and is_touch across
 * frames: a press while grounded launches, landing on def_height re-arms, and passing a fixed left
 * x limit replaces the animal with a new random one.
 */
using UnityEngine;

public class AnimalShooter : MonoBehaviour {
	public GameObject[] animal;
	private GameObject controle_object;
	private float velocity;
	private bool is_touch;
	public float gravity = -0.5f;
	public float up_value = 3f;
	public float down_value = 0.8f;
	private float def_height;
	private float jump_power;
	void Start () {
		velocity = 0;
		is_touch = false;
		controle_object = (GameObject)Instantiate(animal[Random.Range(0,animal.Length)]);
		controle_object.transform.localPosition = transform.localPosition;
		if(controle_object.GetComponent<bird_AI>() != null)
			controle_object.GetComponent<bird_AI>().SetDirection(bird_AI.DIRECTION.LEFT);
		if(controle_object.GetComponent<dog_AI>() != null)
			controle_object.GetComponent<dog_AI>().SetDirection(dog_AI.DIRECTION.LEFT);
		def_height = transform.localPosition.y;
		jump_power = 0;
	}
	
	void Update () {
		// is_touch stays set until landing, so holding the button in mid-air cannot relaunch.
		if(!is_touch && Input.GetMouseButton(0))
		{
			jump_power = up_value;
			is_touch = true;
		}
		// Example with up_value 3 and down_value 0.8: the first frame gives jump_power 2.4 and
		// velocity 2.4 - 0.5 = 1.9, and the next gives 1.9 + 1.92 - 0.5 = 3.32.
		jump_power *= down_value;
		velocity+=jump_power;
		velocity+=gravity;

		Vector3 temp = controle_object.transform.localPosition;
		controle_object.transform.localPosition+=new Vector3(0,velocity,0);
		if(controle_object.transform.localPosition.y < def_height)
		{
			controle_object.transform.localPosition = new Vector3(temp.x,def_height,temp.z);
			velocity = 0;
			is_touch = false;
		}
		if(controle_object.transform.localPosition.x < -3.529994f)
		{
			Destroy(controle_object);
			controle_object = (GameObject)Instantiate(animal[Random.Range(0,animal.Length)]);
			controle_object.transform.localPosition = transform.localPosition;
			if(controle_object.GetComponent<bird_AI>() != null)
				controle_object.GetComponent<bird_AI>().SetDirection(bird_AI.DIRECTION.LEFT);
			if(controle_object.GetComponent<dog_AI>() != null)
				controle_object.GetComponent<dog_AI>().SetDirection(dog_AI.DIRECTION.LEFT);
		}
	}
}
