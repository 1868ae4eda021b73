/*
 * On start, flips TouchControler.is_eneble_, so each instance that starts inverts the touch enable
 * state.
 */
using UnityEngine;

public class controler_active : MonoBehaviour
{
	void Start ()
	{
		TouchControler.is_eneble_ = !TouchControler.is_eneble_;
	}
}
