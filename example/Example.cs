using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The project's start, doing the engine's part: lays out the scenes in code with the game's scripts,
/// as the editor would hold them, and plays a player's input read line by line from standard input.
/// </summary>
public static class Example
{
	// One frame, exact in binary so that waits add up.
	public const float FrameLength=1f/64;

	static void Main ()
	{
		Open("Menu");
		Console.WriteLine(Report());
		string line;
		while((line=Console.ReadLine())!=null)
		{
			Console.WriteLine("> "+line);
			Step(line);
			Console.WriteLine(Report());
		}
	}

	/// <summary>
	/// One line of input: "Object Method [argument]" sent with SendMessage, "Object OnTriggerEnter Tag"
	/// or "Object OnTriggerExit Tag" for a collider with that tag, or "wait seconds". A frame follows,
	/// then the scene a script asked for is built in place of the old one.
	/// </summary>
	public static void Step (string line)
	{
		string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
		GameObject target=words.Length>1 ? GameObject.Find(words[0]) : null;
		string argument=words.Length>2 ? words[2] : null;
		if(words.Length==2 && words[0]=="wait" && float.TryParse(words[1],NumberStyles.Float,CultureInfo.InvariantCulture,out float seconds))
		{
			for(float waited=0;waited<seconds;waited+=FrameLength)
			{
				Engine.Frame(FrameLength);
			}
		}
		else if(target==null)
		{
			Console.WriteLine("Nothing showing to take \""+line+"\"; skipped");
			return;
		}
		else
		{
			if(words[1].StartsWith("OnTrigger") && argument!=null)
			{
				GameObject other=GameObject.FindGameObjectWithTag(argument) ?? new GameObject(argument) { tag=argument };
				target.SendMessage(words[1],other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
			}
			else
			{
				target.SendMessage(words[1],int.TryParse(argument,out int number) ? number : argument);
			}
			Engine.Frame(FrameLength);
		}
		while(SceneManager.requested!=null)
		{
			Open(SceneManager.requested is int index ? (index==0 ? "Menu" : "Game") : (string)SceneManager.requested);
		}
	}

	/// <summary>
	/// Builds the scene, "Menu" or else the game scene (which stands at build indices 1 to 10), with
	/// every script's fields set before it becomes active, and runs its first frame.
	/// </summary>
	public static void Open (string sceneName)
	{
		Engine.Load(sceneName);
		GameObject scene=new GameObject(sceneName);
		scene.SetActive(false);
		if(sceneName=="Menu")
		{
			Menu(scene.transform);
		}
		else
		{
			Game(scene.transform);
		}
		scene.SetActive(true);
		Engine.Frame(FrameLength);
	}

	static void Menu (Transform scene)
	{
		GameObject screen=Make("CharacterSelection",scene);
		screen.AddComponent<AudioSource>();
		CharacterSelectionHandler selection=screen.AddComponent<CharacterSelectionHandler>();
		selection.mainMenu=Make("MainMenu",scene,false);
		selection.characterPreview=Make("CharacterPreview",screen.transform);
		selection.characters=Enumerable.Range(1,3).Select(n => Make("Character"+n,selection.characterPreview.transform)).ToArray();
		selection.characterProperties=Enumerable.Range(1,3).Select(n => Make("Properties"+n,selection.characterPreview.transform)).ToArray();
		foreach(GameObject properties in selection.characterProperties)
		{
			for(int piece=1;piece<=3;piece++)
			{
				Make(properties.name.Replace("Properties","Lock")+"."+piece,properties.transform);
			}
		}
		selection.nextButton=Make("NextButton",selection.characterPreview.transform);
		selection.coins=Make("Coins",screen.transform);
		selection.coins.AddComponent<Text>();
		selection.lowCoins=Make("LowCoins",scene,false);
		selection.lowCoins.AddComponent<LowCashHandler>();
		selection.loadingScreen=Make("LoadingScreen",scene,false);
		selection.loadingScreen.AddComponent<LoadingHandler>();
		selection.levelScreen=Make("LevelScreen",screen.transform,false);
		LevelSelectionHandler levelSelection=selection.levelScreen.AddComponent<LevelSelectionHandler>();
		levelSelection.levels=Enumerable.Range(1,10).Select(n => Make("LevelButton"+n,selection.levelScreen.transform)).ToArray();
		foreach(GameObject button in levelSelection.levels)
		{
			Make(button.name.Replace("Button","Number"),button.transform);
			Make(button.name.Replace("Button","Lock"),button.transform);
			button.AddComponent<Button>().shows=selection.loadingScreen;
		}
	}

	static void Game (Transform scene)
	{
		GameObject objectiveScreen=Make("ObjectiveScreen",scene,false);
		GameObject pauseMenu=Make("PauseMenu",scene,false);
		GameObject menu=Make("GameMenu",scene);
		menu.AddComponent<AudioSource>();
		GameMenuHandler gameMenu=menu.AddComponent<GameMenuHandler>();
		gameMenu.pauseMenu=pauseMenu;
		gameMenu.objectiveScreen=objectiveScreen;
		gameMenu.music=Make("Music",menu.transform);
		gameMenu.music.AddComponent<Slider>();
		gameMenu.volume=Make("Volume",menu.transform);
		gameMenu.volume.AddComponent<Slider>();
		gameMenu.timer=Make("Timer",scene,false);
		gameMenu.controlGuide=Make("ControlGuide",scene,false);

		LevelMasterHandler master=Make("LevelMaster",scene).AddComponent<LevelMasterHandler>();
		master.levelWin=Make("LevelWin",scene,false);
		master.objectiveScreen=objectiveScreen;
		master.objectiveStatement=Make("Objective",objectiveScreen.transform).AddComponent<Text>();
		master.levels=Enumerable.Range(1,10).Select(n => Make("Level"+n,scene)).ToArray();
		master.objectiveStatements=Enumerable.Range(1,10).Select(n => "Level "+n+": pick up every passenger and drop them off").ToArray();

		// One bus for each kind of health bar; the first is the player's, and carries the door.
		GameObject levelFail=Make("LevelFail",scene,false);
		GameObject bus=Make("Bus",scene);
		bus.tag="Player";
		bus.AddComponent<Collider>();
		bus.AddComponent<BusParking>();
		Bar(bus.AddComponent<HealthBar>(),levelFail,"");
		Bar(Make("Bus1",scene).AddComponent<HealthBar1>(),levelFail,"1");
		Bar(Make("Bus2",scene).AddComponent<HealthBar2>(),levelFail,"2");
		Bar(Make("Bus3",scene).AddComponent<HealthBar3>(),levelFail,"3");
		Make("Door",bus.transform).AddComponent<Door>().target=Make("Seat",bus.transform).transform;

		// A passenger waits at each pickup point, and is dropped again at the drop point.
		indicator arrow=Make("Arrow",bus.transform).AddComponent<indicator>();
		arrow.bus=bus.transform;
		arrow.levelFinish=Make("LevelFinish",scene,false);
		arrow.PickUpPoints=Enumerable.Range(1,3).Select(n => Make("PickUp"+n,scene).transform).ToArray();
		GameObject[] passengers=arrow.PickUpPoints.Select(point => Make(point.name.Replace("PickUp","Passenger"),scene)).ToArray();
		for(int i=0;i<passengers.Length;i++)
		{
			arrow.PickUpPoints[i].position=new Vector3(i==1 ? 20 : 0,0,10+i*10);
			passengers[i].tag="Padestrian";
			passengers[i].transform.position=arrow.PickUpPoints[i].position;
			passengers[i].AddComponent<Collider>();
			passengers[i].AddComponent<Animator>();
		}
		Drop drop=Make("Drop",scene).AddComponent<Drop>();
		drop.transform.position=new Vector3(0,0,50);
		drop.passengers=passengers;
		drop.passengerIndex=new bool[passengers.Length];
		drop.exit=Make("Exit",drop.transform).transform;
		drop.exit.position=new Vector3(2,0,50);
		drop.leaveTarget=Make("LeaveTarget",scene).transform;

		InGameMenuHandler inGameMenu=Make("InGameMenu",scene).AddComponent<InGameMenuHandler>();
		inGameMenu.pauseMenu=pauseMenu;
		inGameMenu.loadlevel="Game";
	}

	/// <summary>
	/// Sets the fields that the four kinds of health bar share.
	/// </summary>
	static void Bar (dynamic bar, GameObject levelFail, string kind)
	{
		Transform bus=bar.transform;
		bar.levelFail=levelFail;
		bar.currentHeatlh=Make("Health"+kind,bus).AddComponent<Image>();
		bar.healthRatio=Make("HealthRatio"+kind,bus).AddComponent<Text>();
	}

	static GameObject Make (string name, Transform parent, bool active=true)
	{
		GameObject gameObject=new GameObject(name);
		gameObject.transform.SetParent(parent);
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// What a player sees: the scene, the time scale, the objects showing, the texts on them, and the
	/// values the scripts keep.
	/// </summary>
	public static string Report ()
	{
		GameObject[] showing=Engine.objects.Where(o => o.transform.parent!=null && o.activeInHierarchy).ToArray();
		return "scene "+SceneManager.GetActiveScene().name+", time scale "+Time.timeScale.ToString(CultureInfo.InvariantCulture)
			+"\n  showing: "+string.Join(" ",showing.Select(o => o.name))
			+"\n  texts: "+string.Join(", ",showing.Select(o => o.GetComponent<Text>()).Where(t => t!=null).Select(t => t.name+" \""+t.text+"\""))
			+"\n  kept: CurrentCash "+PlayerPrefs.GetInt("CurrentCash")+", CharactersUnlocked "+PlayerPrefs.GetInt("CharactersUnlocked")
			+", LevelsUnlocked "+PlayerPrefs.GetInt("LevelsUnlocked")+", characterIndex "+StaticClass.characterIndex
			+", levelIndex "+StaticClass.levelIndex+", PickIndex "+indicator.PickIndex;
	}
}

/// <summary>
/// A button, as the editor wires one to show an object when clicked ("LevelButton1 OnClick").
/// </summary>
public class Button : MonoBehaviour
{
	public GameObject shows;

	void OnClick ()
	{
		shows.SetActive(true);
	}
}
