using UnityEngine;

public class LithingMoney : MonoBehaviour {
    private Material money_material;
    // Use this for initialization
	void Start () {
        // money_material is never assigned in this class.
        money_material.color = Color.magenta;
	}

    void OnRenderObject()
    {
        money_material.SetPass(0);
    }
}
