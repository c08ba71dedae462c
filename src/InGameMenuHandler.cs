/*
 * Handles menu buttons for scenes with a fixed next-scene name. Pause drops Time.timeScale to
 * 0.001. MainMenu, Restart and Next reset indicator.PickIndex and the time scale before loading
 * Menu, the active scene again, or the scene named in loadlevel. On iPhone those three also show
 * an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameMenuHandler : MonoBehaviour 
{
	public GameObject pauseMenu;
	public string loadlevel;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
	 {

	}

	public void OnButton (string button)
	 {
		 switch(button)
		 {
			 case "Pause":
			 
				Time.timeScale=0.001f;
				pauseMenu.SetActive(true);
			 
			 break;

			 case "Resume":
			 
			 	Time.timeScale=1;
				pauseMenu.SetActive(false); 
			 
			 break;

			 case "MainMenu":
			 
				indicator.PickIndex=0;
				Time.timeScale=1;
				SceneManager.LoadScene("Menu");

				 if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
     				Heyzap.HZInterstitialAd.Show();
				}

			 break;

			 case "Restart":
				
				indicator.PickIndex=0;
				Time.timeScale=1;
				// Reloads whatever scene is active, so the same component works in any level
				// scene.
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
     				Heyzap.HZInterstitialAd.Show();
				}

			 break;

			 case "Next":
				
				indicator.PickIndex=0;
			 	Time.timeScale=1;
				SceneManager.LoadScene(loadlevel);	
				 if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
     				Heyzap.HZInterstitialAd.Show();
				}
			 break;
		 }
	 }
}
