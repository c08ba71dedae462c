/*
 * Deactivates its own object two seconds after each enable.
 */
using UnityEngine;

public class LowCashHandler : MonoBehaviour 
{
	void OnEnable () 
	{
		Invoke("Disable",2);
	}
	void Disable ()
	{
		gameObject.SetActive(false);
	}
}
