/*
 * Drives a three-character carousel with purchase buttons. The shown character is tracked by three
 * flags (c1, c2, c3), while cash and the count of unlocked characters live in PlayerPrefs.
 * OnEnable resets the carousel to the first character and hides the first three children of each
 * unlocked entry in characterProperties. OnBuy deducts cash, raises CharactersUnlocked and repeats
 * that hiding. OnButton moves the flags and, on Next, writes the 1-based choice to
 * StaticClass.characterIndex before switching to the level screen. Update redraws the cash label
 * every frame, so a purchase shows at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionHandler : MonoBehaviour 
{

	public GameObject[] characters;
	public GameObject levelScreen;
	public GameObject loadingScreen;
	public GameObject nextButton;
	public GameObject lowCoins;
	public GameObject coins;
	public GameObject[] characterProperties;
	public AudioClip buttonSound;
	public GameObject mainMenu;
	public GameObject characterPreview;

	/// <summary>
	/// Exactly one of c1, c2 and c3 is true at a time, and the true one marks which entry of
	/// characters is active; every transition below clears one flag and sets another.
	/// </summary>
	private bool c1=true;
	private bool c2,c3;

	void OnEnable () 
	{
		c1=true;
		c2=c3=false;

		// Loops up to the stored CharactersUnlocked count, so characterProperties needs at least
		// that many entries; with no stored key the count is 0 and nothing is hidden.
		for(int i=0;i<PlayerPrefs.GetInt("CharactersUnlocked") ;i++)
		{
			characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
			characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
			characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);	
		}
		// Hides all three characters before showing the first, so the carousel always restarts at
		// index 0, matching c1.
		for(int i=0;i<3;i++)
		{
			characters[i].SetActive(false);
		}

		characters[0].SetActive(true);
		nextButton.SetActive(true);
	}

	/// <summary>
	/// Repeats the hiding pass after a purchase has raised CharactersUnlocked, so every entry up to
	/// the new count loses its first three children.
	/// </summary>
	void UnlockCars ()
	{
		for(int i=0;i<PlayerPrefs.GetInt("CharactersUnlocked") ;i++)
		{
			characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
			characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
			characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		coins.GetComponent<Text>().text=PlayerPrefs.GetInt("CurrentCash").ToString();
	}

	/// <summary>
	/// id 1 costs 500 and id 2 costs 1000; any other id, or too little cash, shows lowCoins
	/// instead. The unlocked count is only ever raised. Example: with 1200 cash, OnBuy(2) leaves
	/// 200 and sets CharactersUnlocked to at least 3.
	/// </summary>
	public void OnBuy(int id)
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		if(id==1 && PlayerPrefs.GetInt("CurrentCash")>=500)
		{
			nextButton.SetActive(true);
			PlayerPrefs.SetInt("CurrentCash",PlayerPrefs.GetInt("CurrentCash")-500);
			
			if(PlayerPrefs.GetInt("CharactersUnlocked")<2)
			{
				PlayerPrefs.SetInt("CharactersUnlocked",2);
			}
			characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
			characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
			characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);

			UnlockCars();
		}		
		else if(id==2 && PlayerPrefs.GetInt("CurrentCash")>=1000)
		{
			nextButton.SetActive(true);
			PlayerPrefs.SetInt("CurrentCash",PlayerPrefs.GetInt("CurrentCash")-1000);
			if(PlayerPrefs.GetInt("CharactersUnlocked")<3)
			{
				PlayerPrefs.SetInt("CharactersUnlocked",3);
			}
			characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
			characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
			characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);

			UnlockCars();
		}		
		else
		{
			Debug.Log("Low Cash");
			lowCoins.SetActive(true);
		}
	}

	/// <summary>
	/// The name comes from the UI button and must match a case exactly; an unknown name only plays
	/// the click sound.
	/// </summary>
	public void OnButton (string name)
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);

		switch(name)
		{

			// Steps forward from character 0 to 1 to 2 and back to 0, moving the true flag along
			// with the active character.
			case "NextCharacter":

				if(c1)
				{
					characters[0].SetActive(false);
					characters[1].SetActive(true);
					nextButton.SetActive(true);
					c1=false;
					c2=true;
				}
				else if(c2)
				{
					characters[1].SetActive(false);
					characters[2].SetActive(true);
					nextButton.SetActive(true);
					c2=false;
					c3=true;
				}
				else if(c3)
				{
					characters[2].SetActive(false);
					characters[0].SetActive(true);
					nextButton.SetActive(true);
					c3=false;
					c1=true;
				}

			break;

			// Steps backward, so from the first character it wraps to the third.
			case "PreviousCharacter":

				if(c1)
				{
					characters[0].SetActive(false);
					characters[2].SetActive(true);
					nextButton.SetActive(true);
					c1=false;
					c3=true;
				}
				else if(c2)
				{
					characters[1].SetActive(false);
					characters[0].SetActive(true);
					nextButton.SetActive(true);
					c2=false;
					c1=true;
				}
				else if(c3)
				{
					characters[2].SetActive(false);
					characters[1].SetActive(true);
					nextButton.SetActive(true);
					c3=false;
					c2=true;
				}

			break;

			// Maps the flags to a 1-based index: c1 gives 1, c2 gives 2, c3 gives 3.
			case "Next":

				if(c1)
				{
				StaticClass.characterIndex=1;
				}
				if(c2)
				{
				StaticClass.characterIndex=2;
				}
				if(c3)
				{
				StaticClass.characterIndex=3;
				}			
				levelScreen.SetActive(true);
				characterPreview.SetActive(false);

			break;

			case "Back":

				// The ad shows unless AdRemoval is stored as exactly 1.
				if(PlayerPrefs.GetInt("AdRemoval")!=1)
					{
						Heyzap.HZInterstitialAd.Show();
					}
				mainMenu.SetActive(true);
        		gameObject.SetActive(false);

			break;

		}
	}
}
