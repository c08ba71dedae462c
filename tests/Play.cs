using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Starts each test from a new player's state and plays input through the example, as the start does.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter console=new StringWriter();

	protected Play ()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale=1;
		StaticClass.characterIndex=1;
		StaticClass.levelIndex=1;
		StaticClass.music=1;
		StaticClass.volume=1;
		indicator.PickIndex=0;
		Drop.reached=false;
		BusParking.passengerSit=false;
		GameMenuHandler.loadLevelScreen=false;
		Console.SetOut(console);
	}

	protected static void Input (params string[] lines)
	{
		foreach(string line in lines)
		{
			Example.Step(line);
		}
	}

	protected static GameObject Find (string name)
	{
		return Engine.objects.First(o => o.name==name);
	}

	protected static bool Showing (string name)
	{
		return Find(name).activeInHierarchy;
	}

	protected static string[] ShowingOf (string prefix, int count)
	{
		return Enumerable.Range(1,count).Select(n => prefix+n).Where(Showing).ToArray();
	}

	protected static string Text (string name)
	{
		return Find(name).GetComponent<Text>().text;
	}
}
