/*
 * Boards pedestrians: a Padestrian-tagged collider that enters is reparented to target, hidden,
 * and BusParking.passengerSit is set.
 */
using UnityEngine;

public class Door : MonoBehaviour 
{
	public Transform target;

	void OnTriggerEnter (Collider other)
	{
		if(other.tag=="Padestrian")
		{
			other.transform.SetParent(target);
			other.gameObject.SetActive(false);
			BusParking.passengerSit=true;

		}
	}
}
