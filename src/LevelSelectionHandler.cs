/*
 * On enable, hides child 1 of each of the first LevelsUnlocked level buttons.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour 
{
	public GameObject[] levels;
	void OnEnable () 
	{
		for(int i=0;i<PlayerPrefs.GetInt("LevelsUnlocked") ;i++)
		{
			levels[i].transform.GetChild(1).gameObject.SetActive(false);
		}
	}
}
