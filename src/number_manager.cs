using UnityEngine;

/// <summary>
/// Shows a number on the NumberMesh digits that are its children, ones first.
/// </summary>
public class number_manager : MonoBehaviour {

	public void SetNumber (int n) {
		int place = 1;
		for (int i = 0; i < transform.childCount; i++) {
			// Child i shows the digit of 10^i; a number too long loses its top digits.
			transform.GetChild(i).GetComponent<NumberMesh>().SetNum((n / place) % 10);
			place *= 10;
		}
	}
}
