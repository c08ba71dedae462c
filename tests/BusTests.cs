/*
 * Drives the game scene that Example builds and checks the bus's side of play: the hits each kind
 * of health bar takes before the level fails, which tags hurt, boarding at the door, where the
 * arrow points, the level finish and dropping passengers. Example.Open rebuilds every scene
 * object, but StaticClass, PlayerPrefs and indicator.PickIndex are static and outlive any scene.
 */
using UnityEngine;
using Xunit;

public class BusTests : Play
{
	[Fact]
	public void EachHealthBarFailsTheLevelAfterItsHits ()
	{
		// The first ratio is one hit out of the bar's total: 5 of 6 shows 83%, 4 of 5 shows 80%, 2
		// of 3 shows 66%, and a one-hit bar goes straight to 0%.
		foreach((string kind,int hits,string first) in new[] { ("",6,"83%"), ("1",5,"80%"), ("2",3,"66%"), ("3",1,"0%") })
		{
			Example.Open("Game");
			Input("GameMenu OnButton ObjectiveOK");
			for(int hit=1;hit<=hits;hit++)
			{
				Assert.False(Showing("LevelFail"));
				// Each hit is an enter and then an exit, since a second enter before an exit takes
				// nothing.
				Input("Bus"+kind+" OnTriggerEnter Wall","Bus"+kind+" OnTriggerExit Wall");
				if(hit==1)
				{
					Assert.Equal(first,Text("HealthRatio"+kind));
				}
			}
			Assert.True(Showing("LevelFail"));
			Assert.Equal(0.001f,Time.timeScale);
			Assert.Equal("0%",Text("HealthRatio"+kind));
			Assert.Equal(0,Find("Health"+kind).transform.localScale.x);
		}
	}

	[Fact]
	public void HarmlessTagsAndASecondTriggerBeforeAnExitTakeNothing ()
	{
		Example.Open("Game");
		foreach(string tag in new[] { "PickUp", "Finish", "TrafficCar", "Padestrian", "Doors" })
		{
			Input("Bus OnTriggerEnter "+tag);
		}
		Assert.Equal("100%",Text("HealthRatio"));
		Assert.Equal(1,Find("Health").transform.localScale.x);

		Input("Bus OnTriggerEnter Wall","Bus OnTriggerEnter Wall");
		Assert.Equal("83%",Text("HealthRatio"));
		// The exit lets the next enter count: two hits of six leave 67%.
		Input("Bus OnTriggerExit Wall","Bus OnTriggerEnter Wall");
		Assert.Equal("67%",Text("HealthRatio"));
	}

	[Fact]
	public void OnlyAPadestrianBoardsAndTheIndicatorPointsOnToTheNextPoint ()
	{
		Example.Open("Game");
		Transform arrow=Find("Arrow").transform;
		Input("Door OnTriggerEnter Wall");
		Assert.Equal(0,indicator.PickIndex);
		// The arrow at the origin looks at PickUp1 at (0, 0, 10), a heading of atan2(0, 10) = 0.
		Assert.Equal(0,arrow.eulerAngles.y);
		Assert.Equal(270,arrow.eulerAngles.z);

		Input("Door OnTriggerEnter Padestrian");
		Assert.False(Showing("Passenger1"));
		Assert.Same(Find("Seat").transform,Find("Passenger1").transform.parent);
		Assert.Equal(1,indicator.PickIndex);
		// BusParking's Update turns the flag into one PickIndex step in the frame after the input,
		// then clears it.
		Assert.False(BusParking.passengerSit);
		// PickUp2 stands at (20, 0, 20), so the heading is atan2(20, 20) = 45 degrees.
		Assert.Equal(45,arrow.eulerAngles.y,3);
		Assert.Equal(270,arrow.eulerAngles.z);
	}

	[Fact]
	public void TheIndicatorFinishesTheLevelOnceOnly ()
	{
		StaticClass.levelIndex=3;
		Example.Open("Game");
		Input("GameMenu OnButton ObjectiveOK","Door OnTriggerEnter Padestrian","Door OnTriggerEnter Padestrian");
		Assert.False(Showing("LevelFinish"));
		Input("Door OnTriggerEnter Padestrian");
		Assert.True(Showing("LevelFinish"));
		Assert.Equal(0,Time.timeScale);
		Assert.Equal(4,PlayerPrefs.GetInt("LevelsUnlocked"));

		Find("LevelFinish").SetActive(false);
		PlayerPrefs.SetInt("LevelsUnlocked",0);
		// Sixty-four frames with LevelFinish hidden and the unlock count reset bring neither back.
		Input("wait 1");
		Assert.False(Showing("LevelFinish"));
		Assert.Equal(0,PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void DropReleasesOnlyFlaggedPassengersAtTheExitAndClearsTheirFlags ()
	{
		Example.Open("Game");
		Input("Drop OnTriggerEnter Padestrian");
		Assert.False(Drop.reached);
		Input("Drop OnTriggerEnter Player");
		Assert.True(Drop.reached);

		// With a heading of 30, Transform.right is (0.866, 0, -0.5); turned about, (-0.866, 0,
		// 0.5) gives atan2(-0.866, 0.5) = -60, kept as 300.
		Find("Bus").transform.eulerAngles=new Vector3(0,30,0);
		Input("Door OnTriggerEnter Padestrian","Door OnTriggerEnter Padestrian","Drop SetIndex 1","Drop DropPassenger");
		Drop drop=Find("Drop").GetComponent<Drop>();
		GameObject passenger=drop.GetPassengers()[1];
		Assert.True(passenger.activeInHierarchy);
		Assert.False(Showing("Passenger1"));
		Assert.Same(drop.leaveTarget,passenger.transform.parent);
		Assert.Equal(drop.exit.position,passenger.transform.position);
		// Faces along the bus's right, turned about: the bus's left.
		Assert.Equal(300,passenger.transform.eulerAngles.y,3);
		Assert.True(passenger.GetComponent<Animator>().GetBool("walk"));
		Assert.False(drop.passengerIndex[1]);

		// SetIndex never flagged Passenger1, so a second drop leaves it seated and hidden.
		Input("Drop DropPassenger");
		Assert.False(Showing("Passenger1"));
	}
}
