/*
 * Keeps 100 hit points, drawn as a scaled bar and a rounded percentage. Each trigger entry from a
 * collider outside the PickUp, Finish, TrafficCar, Padestrian and Doors tags removes 34 points.
 * hitOnce blocks further hits until any trigger exit clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar2 : MonoBehaviour 
{

public GameObject levelFail;
public Image currentHeatlh;
public Text healthRatio;
float damage;
private float hitPoint = 100f;
private float maxhitPoint = 100f;
bool hitOnce=true;
	// Use this for initialization
	void Start () 
	{
		
		UpdateHealth();
		hitOnce=true;

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
     		Heyzap.HZIncentivizedAd.Show();
		}

	}

	void OnTriggerEnter (Collider other)
	{

		if (other.tag != "PickUp" && other.tag != "Finish" && other.tag != "TrafficCar" && other.tag != "Padestrian" && other.tag != "Doors" )
		{
			if(hitOnce)
			{
				takeDamage();
				hitOnce=false;
			}

		}
	}

	void OnTriggerExit (Collider other)
	{
		hitOnce=true;
	}
	
	private void UpdateHealth() {
	        float ratio = hitPoint / maxhitPoint;
	        currentHeatlh.rectTransform.localScale = new Vector3(ratio, 1, 1);
	        healthRatio.text = (ratio * 100).ToString("0") + '%';
    }

    private void takeDamage() {

			// Three hits reach 100 minus 102, which clamps to 0 and fails the level; after one hit
			// the bar shows 66%.
			hitPoint = hitPoint - 34f;
			
			if (hitPoint <= 0) {
				hitPoint = 0;
				Time.timeScale=0.001f;
				levelFail.SetActive(true);
			}
			
			UpdateHealth();
	}

}
