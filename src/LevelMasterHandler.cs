/*
 * Sets up the level chosen in StaticClass.levelIndex and rewards a win. Start shows the objective
 * screen and calls LoadNextLevel, which freezes time, hides all ten level roots and shows the one
 * at levelIndex - 1 with its objective text. Time stays frozen until the ObjectiveOK button
 * restores it. LevelWinFunction freezes time, shows the win screen, adds 100 cash and unlocks the
 * next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMasterHandler : MonoBehaviour 
{

	public string[] objectiveStatements;
	public GameObject levelWin;
	public GameObject objectiveScreen;
	public Text objectiveStatement;
	public GameObject[] levels;

	// Use this for initialization
	void Start () 
	{
		objectiveScreen.SetActive(true);
		LoadNextLevel();

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
     		Heyzap.HZIncentivizedAd.Show();
		}		

	}

	void LoadNextLevel ()
	{
		Time.timeScale=0;
		// Needs levels and objectiveStatements to have at least ten entries and levelIndex to be 1
		// to 10; level 3, for example, uses the entries at index 2.
		for(int i=0;i<10;i++)
		{
			levels[i].SetActive(false);
		}
		levels[StaticClass.levelIndex-1].SetActive(true);
		objectiveStatement.text=objectiveStatements[StaticClass.levelIndex-1];
	}

	public void LevelWinFunction ()
	{
		Time.timeScale=0;
		 levelWin.SetActive(true);

		if(Application.platform == RuntimePlatform.IPhonePlayer && PlayerPrefs.GetInt("AdRemoval")!=1)
		{
     		Heyzap.HZIncentivizedAd.Show();
		}

		PlayerPrefs.SetInt("CurrentCash",PlayerPrefs.GetInt("CurrentCash")+100);
		// Each branch sets LevelsUnlocked to levelIndex + 1 only if that does not lower it;
		// winning level 10 matches no branch and unlocks nothing.
		if(StaticClass.levelIndex==1 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=2 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",2);	
			}
		}
		else if(StaticClass.levelIndex==2 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=3 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",3);	
			}
		}
		else if(StaticClass.levelIndex==3 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=4 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",4);	
			}
		}
		else if(StaticClass.levelIndex==4 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=5 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",5);	
			}
		}
		else if(StaticClass.levelIndex==5 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=6 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",6);	
			}
		}
		else if(StaticClass.levelIndex==6 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=7 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",7);	
			}
		}
		else if(StaticClass.levelIndex==7 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=8 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",8);	
			}
		}
		else if(StaticClass.levelIndex==8 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=9 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",9);	
			}
		}
		else if(StaticClass.levelIndex==9 )
		{
			if(PlayerPrefs.GetInt("LevelsUnlocked")<=10 )
			{
				PlayerPrefs.SetInt("LevelsUnlocked",10);	
			}
		}

	}
}
