/*
 * Sets the static reached flag when a Player-tagged collider enters, and DropPassenger releases
 * each passenger whose passengerIndex slot SetIndex has set.
 */
using UnityEngine;

public class Drop : MonoBehaviour
 
{

	public Transform leaveTarget;
	public Transform exit;
	public GameObject[] passengers;
	public bool[] passengerIndex;
	public static bool reached;

	void OnTriggerEnter (Collider other)
	{
		if(other.tag=="Player")
		{
			reached=true;
		}
	}
	public void DropPassenger ()
	{
			for(int i=0;i<passengers.Length;i++)
			{
				if(passengerIndex[i])
				{

					// Points the passenger along the player's right, turns it 180 degrees, then
					// places it at exit walking; clearing the slot makes later calls skip it.
					passengers[i].transform.forward=GameObject.FindGameObjectWithTag("Player").transform.right;
					passengers[i].transform.eulerAngles=new Vector3(passengers[i].transform.eulerAngles.x,passengers[i].transform.eulerAngles.y+180f,passengers[i].transform.eulerAngles.z);
					passengers[i].transform.SetParent(leaveTarget);
					passengers[i].SetActive(true);
					passengers[i].transform.position=exit.position;
					passengers[i].GetComponent<Animator>().SetBool("walk",true);
					passengerIndex[i]=false;
				}
			}
	}
	public GameObject[] GetPassengers ()
	{
		return passengers;
	}

	public void SetIndex (int i)
	{
			passengerIndex[i]=true;
	}
}
