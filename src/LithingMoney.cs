using UnityEngine;

public class LithingMoney : MonoBehaviour {
    private Material money_material;
    // Use this for initialization
	void Start () {
        // money_material is the object's own material.
        money_material = renderer.material;
        money_material.color = Color.magenta;
	}

    void OnRenderObject()
    {
        money_material.SetPass(0);
    }
}
