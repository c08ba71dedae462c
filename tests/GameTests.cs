/*
 * Checks the game scene's menus and level flow: the objective screen that opens each level with
 * time frozen, win pay and unlocks, the pause, guide, store and navigation buttons of GameMenu and
 * InGameMenu, and the music and volume sliders. A scene a button asks for is opened by
 * Example.Step's closing loop, which builds it and runs its first frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void ALevelStartsOnItsObjectiveWithTimeFrozenAndAWinPaysAndUnlocksTheNext ()
	{
		StaticClass.levelIndex=2;
		Example.Open("Game");
		Assert.True(Showing("ObjectiveScreen"));
		Assert.Equal(0,Time.timeScale);
		// Only the level child matching StaticClass.levelIndex shows, and the objective text is
		// that level's statement.
		Assert.Equal(new[] { "Level2" },ShowingOf("Level",10));
		Assert.Equal("Level 2: pick up every passenger and drop them off",Text("Objective"));

		Input("GameMenu OnButton ObjectiveOK","LevelMaster LevelWinFunction");
		Assert.Equal(0,Time.timeScale);
		Assert.True(Showing("LevelWin"));
		// A win pays 100 coins and unlocks levelIndex plus one, 3 here.
		Assert.Equal(100,PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal(3,PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void WinsPayEachTimeAndUnlockOnlyUpwardUpToTen ()
	{
		StaticClass.levelIndex=2;
		PlayerPrefs.SetInt("LevelsUnlocked",7);
		Example.Open("Game");
		Input("LevelMaster LevelWinFunction","LevelMaster LevelWinFunction");
		Assert.Equal(200,PlayerPrefs.GetInt("CurrentCash"));
		// Two wins pay twice, 200, but 3 is below the 7 already unlocked, so the count stays.
		Assert.Equal(7,PlayerPrefs.GetInt("LevelsUnlocked"));

		StaticClass.levelIndex=9;
		Input("LevelMaster LevelWinFunction");
		Assert.Equal(10,PlayerPrefs.GetInt("LevelsUnlocked"));

		PlayerPrefs.SetInt("LevelsUnlocked",0);
		StaticClass.levelIndex=10;
		Input("LevelMaster LevelWinFunction");
		// Ten is the last level, so a win there leaves even 0 unlocked; four wins in all make 400.
		Assert.Equal(0,PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(400,PlayerPrefs.GetInt("CurrentCash"));
	}

	[Fact]
	public void GameMenuPausesResumesGuidesOpensStoresRestartsAndLeaves ()
	{
		Example.Open("Game");
		Input("GameMenu OnButton ObjectiveOK");
		// ObjectiveOK lets time run again and shows the timer.
		Assert.Equal(1,Time.timeScale);
		Assert.False(Showing("ObjectiveScreen"));
		Assert.True(Showing("Timer"));

		Input("GameMenu OnButton Pause");
		Assert.Equal(0,Time.timeScale);
		Assert.True(Showing("PauseMenu"));
		// Pausing from GameMenu stops time entirely and asks for an interstitial ad.
		Assert.Contains("Ad asked for: interstitial",console.ToString());
		Input("GameMenu OnButton Resume");
		Assert.Equal(1,Time.timeScale);
		Assert.False(Showing("PauseMenu"));

		Input("GameMenu OnButton ControlGuide");
		Assert.True(Showing("ControlGuide"));
		Input("GameMenu OnButton ControlGuideOK");
		Assert.False(Showing("ControlGuide"));

		Input("GameMenu OnButton Game1","GameMenu OnButton Game2","GameMenu OnButton Game3");
		// Each of the three store buttons opens its own https link.
		Assert.Equal(3,console.ToString().Split('\n').Where(l => l.StartsWith("Open URL https://")).Distinct().Count());

		// A boarding first raises PickIndex to 1 so that the restart's reset to 0 shows; the
		// rebuilt scene opens on its objective screen again.
		Input("Door OnTriggerEnter Padestrian","GameMenu OnButton Pause","GameMenu OnButton Restart");
		Assert.Equal(0,indicator.PickIndex);
		Assert.Contains("Ad asked for: incentivized",console.ToString());
		Assert.Equal("Game",SceneManager.GetActiveScene().name);
		Assert.False(Showing("PauseMenu"));
		Assert.True(Showing("ObjectiveScreen"));

		Input("Door OnTriggerEnter Padestrian","GameMenu OnButton MainMenu");
		Assert.Equal("Menu",SceneManager.GetActiveScene().name);
		Assert.Equal(1,Time.timeScale);
		Assert.Equal(0,indicator.PickIndex);
	}

	[Fact]
	public void NextMovesOnBelowLevelTenGoesToTheMenuAtTenAndAsksNoAdUnderAdRemoval ()
	{
		StaticClass.levelIndex=9;
		Example.Open("Game");
		// Three boardings finish level 9; Next then moves levelIndex to 10 and the rebuilt scene
		// shows only Level10.
		Input("Door OnTriggerEnter Padestrian","Door OnTriggerEnter Padestrian","Door OnTriggerEnter Padestrian","GameMenu OnButton Next");
		Assert.Equal(10,StaticClass.levelIndex);
		Assert.Equal(0,indicator.PickIndex);
		Assert.False(Showing("LevelFinish"));
		Assert.True(GameMenuHandler.loadLevelScreen);
		Assert.Equal(new[] { "Level10" },ShowingOf("Level",10));
		Assert.Contains("Ad asked for: incentivized",console.ToString());

		PlayerPrefs.SetInt("AdRemoval",1);
		console.GetStringBuilder().Clear();
		// At level 10 Next has no further level and goes to the menu, and with AdRemoval set no ad
		// is asked for on the way.
		Input("GameMenu OnButton Pause","GameMenu OnButton Restart","GameMenu OnButton Next");
		Assert.Equal("Menu",SceneManager.GetActiveScene().name);
		Assert.Equal(10,StaticClass.levelIndex);
		Assert.Equal(1,Time.timeScale);
		Assert.DoesNotContain("Ad asked for",console.ToString());
	}

	[Fact]
	public void SlidersStartFromTheKeptValuesAndTheSourcePlaysAtTheLower ()
	{
		StaticClass.music=0.8f;
		StaticClass.volume=0.5f;
		Example.Open("Game");
		Slider music=Find("Music").GetComponent<Slider>();
		AudioSource source=Find("GameMenu").GetComponent<AudioSource>();
		Assert.Equal(0.8f,music.value);
		Assert.Equal(0.5f,Find("Volume").GetComponent<Slider>().value);
		// The source plays at the lower slider, min(0.8, 0.5) = 0.5.
		Assert.Equal(0.5f,source.volume);

		music.value=0.3f;
		Input("wait 0.1");
		Assert.Equal(0.3f,StaticClass.music);
		// The wait is seven frames of 1/64 s, enough to copy the new 0.3 into StaticClass and make
		// it the lower value.
		Assert.Equal(0.3f,source.volume);
	}

	[Fact]
	public void InGameMenuPausesAndResetsPickIndexAndTimeOnRestartAndNext ()
	{
		Example.Open("Game");
		Input("InGameMenu OnButton Pause");
		// InGameMenu's pause slows time to 0.001 rather than stopping it as GameMenu's does.
		Assert.Equal(0.001f,Time.timeScale);
		Assert.True(Showing("PauseMenu"));
		Input("InGameMenu OnButton Resume");
		Assert.Equal(1,Time.timeScale);
		Assert.False(Showing("PauseMenu"));

		Find("InGameMenu").GetComponent<InGameMenuHandler>().loadlevel="Game2";
		foreach((string button,string scene) in new[] { ("Restart","Game"), ("Next","Game2"), ("MainMenu","Menu") })
		{
			indicator.PickIndex=2;
			Time.timeScale=0;
			// SendMessage runs no frame and opens no scene, so SceneManager.requested still holds
			// the name asked for; loadlevel set to Game2 tells Next apart from Restart.
			Find("InGameMenu").SendMessage("OnButton",button);
			Assert.Equal(0,indicator.PickIndex);
			Assert.Equal(1,Time.timeScale);
			Assert.Equal(scene,SceneManager.requested);
		}

		// Through an input line the requested scene is opened and becomes active.
		Input("InGameMenu OnButton MainMenu");
		Assert.Equal("Menu",SceneManager.GetActiveScene().name);
	}
}
