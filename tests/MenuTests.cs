/*
 * Checks the menu scene: cycling the three characters, buying them with coins, the low-coins
 * notice and its timed hide, the level screen's locks, and loading a level by build index. The
 * coin amounts around the buys put id 1 at 500 coins and id 2 at 1000.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void CharacterScreenOpensOnTheFirstCharacterCyclesBothWaysAndShowsTheCoins ()
	{
		PlayerPrefs.SetInt("CharactersUnlocked",1);
		Example.Open("Menu");
		Assert.Equal(new[] { "Character1" },ShowingOf("Character",3));
		Assert.Empty(ShowingOf("Lock1.",3));
		// With one character unlocked, the second character's three lock pieces show and the
		// first's none.
		Assert.Equal(3,ShowingOf("Lock2.",3).Length);

		string[] Turn (string button) => Enumerable.Range(0,3).Select(_ =>
		{
			Input("CharacterSelection OnButton "+button);
			return ShowingOf("Character",3).Single();
		}).ToArray();
		// Next and Previous both wrap around the three characters.
		Assert.Equal(new[] { "Character2", "Character3", "Character1" },Turn("NextCharacter"));
		Assert.Equal(new[] { "Character3", "Character2", "Character1" },Turn("PreviousCharacter"));

		PlayerPrefs.SetInt("CurrentCash",250);
		// The coins text follows CurrentCash within a few frames.
		Input("wait 0.1");
		Assert.Equal("250",Text("Coins"));
	}

	[Fact]
	public void NextStoresTheCharacterShownAndOpensTheLevelScreen ()
	{
		Example.Open("Menu");
		Input("CharacterSelection OnButton PreviousCharacter","CharacterSelection OnButton Next");
		// Previous from Character1 wraps to Character3, which Next keeps as characterIndex.
		Assert.Equal(3,StaticClass.characterIndex);
		Assert.True(Showing("LevelScreen"));
		Assert.False(Showing("CharacterPreview"));
	}

	[Fact]
	public void BackShowsTheMainMenuWithAnAdUnlessAdRemoval ()
	{
		Example.Open("Menu");
		Input("CharacterSelection OnButton Back");
		Assert.Contains("Ad asked for: interstitial",console.ToString());
		Assert.True(Showing("MainMenu"));
		Assert.False(Showing("CharacterSelection"));

		PlayerPrefs.SetInt("AdRemoval",1);
		// Back hides CharacterSelection and GameObject.Find skips hidden objects, so the second
		// Back needs a fresh menu to reach it.
		Example.Open("Menu");
		console.GetStringBuilder().Clear();
		Input("CharacterSelection OnButton Back");
		Assert.DoesNotContain("Ad asked for",console.ToString());
		Assert.True(Showing("MainMenu"));
	}

	[Fact]
	public void BuyingTakesTheCoinsRaisesTheUnlocksAndHidesTheLocks ()
	{
		PlayerPrefs.SetInt("CurrentCash",500);
		Example.Open("Menu");
		Input("CharacterSelection OnBuy 1");
		Assert.Equal(0,PlayerPrefs.GetInt("CurrentCash"));
		// Buying id 1 for 500 leaves 0 coins and sets the unlock count to 2.
		Assert.Equal(2,PlayerPrefs.GetInt("CharactersUnlocked"));
		Assert.Empty(ShowingOf("Lock2.",3));
		Assert.Equal(3,ShowingOf("Lock3.",3).Length);

		PlayerPrefs.SetInt("CurrentCash",1500);
		// 1500 covers id 2 at 1000 and then id 1 at 500, ending at 0 coins and three characters.
		Input("CharacterSelection OnBuy 2","CharacterSelection OnBuy 1");
		Assert.Equal(0,PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal(3,PlayerPrefs.GetInt("CharactersUnlocked"));
		Assert.False(Showing("LowCoins"));

		Example.Open("Menu");
		// A rebuilt menu reads the kept count and hides every lock.
		Assert.DoesNotContain(Engine.objects,o => o.name.StartsWith("Lock") && o.activeInHierarchy);
	}

	[Fact]
	public void TooFewCoinsOrAnotherIdShowsTheNoticeAndKeepsTheCoins ()
	{
		Example.Open("Menu");
		// 499 and 999 fall one coin short of ids 1 and 2; ids 0 and 3 fail even with 5000.
		foreach((int cash,int id) in new[] { (499,1), (999,2), (5000,0), (5000,3) })
		{
			PlayerPrefs.SetInt("CurrentCash",cash);
			Input("CharacterSelection OnBuy "+id);
			Assert.True(Showing("LowCoins"));
			Assert.Equal(cash,PlayerPrefs.GetInt("CurrentCash"));
			// Two seconds let the notice hide before the next case.
			Input("wait 2");
		}
		Assert.Equal(0,PlayerPrefs.GetInt("CharactersUnlocked"));
	}

	[Fact]
	public void LowCashNoticeHidesAfterTwoSecondsOfScaledTime ()
	{
		Example.Open("Menu");
		Input("CharacterSelection OnBuy 1");
		Time.timeScale=0;
		// At timeScale 0 a five-second frame adds nothing to Time.time, so the hide, due two
		// scaled seconds on, waits; 1.9 and then 0.1 reach it.
		Engine.Frame(5);
		Assert.True(Showing("LowCoins"));
		Time.timeScale=1;
		Engine.Frame(1.9f);
		Assert.True(Showing("LowCoins"));
		Engine.Frame(0.1f);
		Assert.False(Showing("LowCoins"));
	}

	[Fact]
	public void LevelScreenHidesOnlyTheFirstLevelsUnlockedLocks ()
	{
		Example.Open("Menu");
		Input("CharacterSelection OnButton Next");
		Assert.Equal(10,ShowingOf("LevelLock",10).Length);

		PlayerPrefs.SetInt("LevelsUnlocked",3);
		Example.Open("Menu");
		Input("CharacterSelection OnButton Next");
		// LevelsUnlocked 3 hides locks 1 to 3 and leaves 4 to 10 showing.
		Assert.Equal(Enumerable.Range(4,7).Select(n => "LevelLock"+n),ShowingOf("LevelLock",10));
	}

	[Fact]
	public void LoadingLoadsTheLevelByBuildIndexAndHidesTheBanner ()
	{
		StaticClass.levelIndex=4;
		Example.Open("Menu");
		Input("CharacterSelection OnButton Next");
		Find("LoadingScreen").SetActive(true);
		// Engine.Frame alone leaves SceneManager.requested pending for the assertion;
		// Example.Step's closing loop is what opens a requested scene and clears it.
		Engine.Frame(Example.FrameLength);
		Assert.Equal(4,SceneManager.requested);
		Assert.Contains("Ad asked for: banner hidden",console.ToString());

		Input("wait 0.1");
		// Build index 4 opens as the game scene, which shows Level4 since levelIndex is still 4.
		Assert.Equal("Game",SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { "Level4" },ShowingOf("Level",10));
	}
}
