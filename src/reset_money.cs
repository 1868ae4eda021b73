/*
 * Clicking this object calls Player.ResetMoney.
 */
using UnityEngine;

public class reset_money : MonoBehaviour {

    void OnMouseDown()
    {
        Player.ResetMoney();
    }
}
