/*
 * Points this object at the current pickup point each frame and ends the level after the last one.
 * Once PickIndex reaches PickUpPoints.Length, the once flag lets the finish branch run a single
 * time. That branch freezes time, shows levelFinish and unlocks the next level.
 */
using UnityEngine;

public class indicator : MonoBehaviour 
{
	public Transform bus;
	private	Transform target;
	public Transform[] PickUpPoints; 
	/// <summary>
	/// Static, so it survives scene loads; the menus set it to 0 before they leave or reload a level.
	/// </summary>
	public static int PickIndex=0;
	bool once;
	public GameObject levelFinish;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	 {
		if( PickIndex < PickUpPoints.Length  )
		{
			target=PickUpPoints[PickIndex];
			transform.LookAt(target);
			// Keeps the pitch and yaw from LookAt but forces the roll to 270 degrees.
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,270f);
	
		}
		else if(PickIndex >= PickUpPoints.Length && !once)
		{
			once=true;
			Time.timeScale=0;
			levelFinish.SetActive(true);

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
     		Heyzap.HZIncentivizedAd.Show();
		}
			// Raises LevelsUnlocked to levelIndex + 1 unless it is already higher, as
			// LevelWinFunction does, and level 10 unlocks nothing. Example: finishing level 4 with
			// 3 stored sets it to 5.
			if(StaticClass.levelIndex==1 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=2 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",2);	
				}
			}
			if(StaticClass.levelIndex==2 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=3 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",3);	
				}
			}
			if(StaticClass.levelIndex==3 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=4 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",4);	
				}
			}
			if(StaticClass.levelIndex==4 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=5 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",5);	
				}
			}
			if(StaticClass.levelIndex==5 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=6 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",6);	
				}
			}
			if(StaticClass.levelIndex==6 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=7 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",7);	
				}
			}
			if(StaticClass.levelIndex==7 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=8 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",8);	
				}
			}
			if(StaticClass.levelIndex==8 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=9 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",9);	
				}
			}
			if(StaticClass.levelIndex==9 )
			{
				if(PlayerPrefs.GetInt("LevelsUnlocked")<=10 )
				{
					PlayerPrefs.SetInt("LevelsUnlocked",10);	
				}
			}
	
	
	
		}
	}
}
