using UnityEngine;

/// <summary>
/// The bus: once Door has seated a passenger, the indicator moves on to the next pickup point.
/// </summary>
public class BusParking : MonoBehaviour 
{
	public static bool passengerSit;

	void Update () 
	{
		if(passengerSit)
		{
			indicator.PickIndex++;
			passengerSit=false;
		}
	}
}
