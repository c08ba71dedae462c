/*
 * Loads the scene at build index StaticClass.levelIndex and hides the banner ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingHandler: MonoBehaviour 
{
	AsyncOperation async;
	public string[] levels;
	
	// Use this for initialization
	void Start () 
	{
		SceneManager.LoadScene(StaticClass.levelIndex);
		Heyzap.HZBannerAd.Hide();
	}

}
