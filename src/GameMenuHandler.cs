/*
 * Runs the in-level pause and result menus. Awake loads the music and volume sliders from
 * StaticClass. Update writes them back each frame and sets this object's AudioSource to the
 * smaller of the two. OnButton switches on a button name to pause, resume, reload or advance
 * scenes. Leaving or reloading a level first resets indicator.PickIndex and sets Time.timeScale
 * back to 1, because both are static and would otherwise carry into the next scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenuHandler : MonoBehaviour 
{

	public static bool loadLevelScreen=false;

	static Dictionary <string,int> stockAmounts;

	public GameObject pauseMenu;
	public GameObject volume;
	public GameObject music;
	public GameObject objectiveScreen;
	public GameObject timer;
	public GameObject controlGuide;

	// Use this for initialization
	void Awake () 
	{

		music.GetComponent<Slider>().value=StaticClass.music;
		volume.GetComponent<Slider>().value=StaticClass.volume;

	}
	
	// Update is called once per frame
	void Update ()
	{

		StaticClass.music=music.GetComponent<Slider>().value;
		StaticClass.volume=volume.GetComponent<Slider>().value;

		// Example: music 0.4 and volume 0.8 give an AudioSource volume of 0.4.
		if(StaticClass.music<StaticClass.volume)
		{
			GetComponent<AudioSource>().volume=	StaticClass.music;
		}
		else
		{
			GetComponent<AudioSource>().volume=	StaticClass.volume;
		}
	
	}

	public void OnButton (string name)
	{
		
		switch(name)
		{
			
			case "Pause":
				
				Time.timeScale=0;
				pauseMenu.SetActive(true);	

			if(PlayerPrefs.GetInt("AdRemoval")!=1)				
				{
					Heyzap.HZInterstitialAd.Show();
				}
	
			break;

			case "MainMenu":
			
				indicator.PickIndex=0;
				Time.timeScale=1;
				SceneManager.LoadScene("Menu");

			break;

			case "Restart":

				indicator.PickIndex=0;
				Time.timeScale=1;
				SceneManager.LoadScene("Game");
			
			if(PlayerPrefs.GetInt("AdRemoval")!=1)
				{
					Heyzap.HZIncentivizedAd.Show();
				}
			break;

			case "Resume":
			
				Time.timeScale=1;
				pauseMenu.SetActive(false);
			
			break;

			// Advances StaticClass.levelIndex up to 10 and reloads Game, or returns to Menu when
			// already at 10. Example: level 9 becomes 10 and Game reloads. loadLevelScreen is
			// static, so it stays set in the next scene.
			case "Next":
				
				indicator.PickIndex=0;
				Time.timeScale=1;
				loadLevelScreen=true;
			
			if(PlayerPrefs.GetInt("AdRemoval")!=1)
			{
				Heyzap.HZIncentivizedAd.Show();
			}

			if(StaticClass.levelIndex<10)
				{
					StaticClass.levelIndex++;
					SceneManager.LoadScene("Game");
				}
				else
				{
					SceneManager.LoadScene("Menu");;
				}

			break;

			case "Game1":

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_one");

			break;

			case "Game2":
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_two");

			break;

			case "Game3":
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_three");

			break;
		
			// Restarts time, which LevelMasterHandler froze while the objective screen showed, and
			// reveals the timer.
			case "ObjectiveOK":

				Time.timeScale=1;
				objectiveScreen.SetActive(false);
				timer.SetActive(true);

			break;

			case "ControlGuide":

				controlGuide.SetActive(true);

			break;

			case "ControlGuideOK":

				controlGuide.SetActive(false);

			break;

		}
	}
}
