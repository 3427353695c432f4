using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests
{
	/// <summary>
	/// The star objects of a level that stand shown, "3" for the three-star one alone.
	/// </summary>
	static string Stars(int level)
	{
		// The star numbers are joined in order, so "12" would mean stars 1 and 2 are shown and ""
		// that none is.
		return string.Concat(new[] { 1, 2, 3 }.Where(star => GameObject.Find(level + "Star" + star) != null));
	}

	[Fact]
	public void CarControlsDrivesPassesCheckpointsPausesAndCrashes()
	{
		CarControls truck = Play.Level<CarControls>(1, 30);
		// After the first frame, the logo and the failed panel are expected to be hidden.
		Assert.Null(GameObject.Find("Logo"));
		Assert.Null(GameObject.Find("LevelFailed"));
		Assert.Equal("Time:29", truck.DummyClock.text);
		truck.Acceleration(true);
		Assert.Equal(20, truck.Wheel_RL.motorTorque);
		truck.GearOn();
		Assert.Equal(-20, truck.Wheel_RR.motorTorque);
		// In reverse, this controller keeps the pitch at 1 even at 850 rpm.
		truck.Wheel_RL.rpm = 850;
		Engine.Frame(Play.Step);
		Assert.Equal(1, truck.GetComponent<AudioSource>().pitch);

		// Trigger messages get a Collider. The two side triggers leave the checkpoint at ALI[0],
		// the "Start" transform, and only the gate moves it to ALI[1].
		Play.Hit(truck, "SideLeft", "OnTriggerEnter");
		Play.Hit(truck, "SideRight", "OnTriggerEnter");
		Assert.Same(truck.ALI[0], truck.Current);
		Play.Hit(truck, "Gate", "OnTriggerEnter");
		Assert.Same(truck.ALI[1], truck.Current);

		Play.Press();
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Play.Press();
		Assert.Equal(1, Time.timeScale);
		// A crash into "Truck" fails the level, and this controller freezes time 0.9 to 1.1 s
		// later, a later point than CarController's.
		Play.Hit(truck, "Truck");
		Assert.True(truck.LevelFailedPanel.activeSelf);
		Play.Run(0.9f);
		Assert.Equal(1, Time.timeScale);
		Play.Run(0.2f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CarControlsCompletesInTheStripAndRunsOutOfTime()
	{
		CarControls truck = Play.Level<CarControls>();
		// (21, 1, 0) completes the level for this controller, away from the parking box that
		// CarController uses.
		truck.transform.position = new Vector3(21, 1, 0);
		Engine.Frame(Play.Step);
		Assert.True(truck.LevelCompletePanel.activeSelf);
		Play.Run(1.1f);
		Assert.Equal(0, Time.timeScale);

		truck = Play.Level<CarControls>(1, 1.5f);
		// This controller's scene keeps TimeUp hidden; its Start does not hide it.
		truck.TimeUp.SetActive(false);
		truck.Acceleration(true);
		Play.Run(0.4f);
		Assert.False(truck.TimeUp.activeSelf);
		Play.Run(0.2f);
		// With a 1.5-second limit, the panel comes between 0.4 and 0.6 s of driving, and time
		// freezes with it rather than after it.
		Assert.True(truck.TimeUp.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CameraShowsOnlyTheLevelAndFollowsBehindAndAboveTheTruck()
	{
		CarController truck = Play.Level<CarController>(2);
		// Level 2 shows only the Level2 object of the ten that SimpleTown makes.
		Assert.NotNull(GameObject.Find("Level2"));
		Assert.Null(GameObject.Find("Level1"));
		Assert.Null(GameObject.Find("Level10"));
		// Only the velocity is set and nothing moves the truck from the origin. The camera is
		// expected to settle behind and above it at (0, 2.4, -6.4), facing along +z.
		truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
		Play.Run(5);
		Transform view = GameObject.Find("Camera").transform;
		Assert.Equal(0, view.position.x, 3);
		Assert.Equal(2.4f, view.position.y, 3);
		Assert.Equal(-6.4f, view.position.z, 3);
		Assert.Equal(0, view.eulerAngles.y, 3);
		Assert.Equal(60.2f, view.GetComponent<Camera>().fieldOfView, 3);

		// A level number of 0 leaves all ten Level objects hidden.
		Play.Level<CarController>(0);
		for (int level = 1; level <= 10; level++)
		{
			Assert.Null(GameObject.Find("Level" + level));
		}
	}

	[Fact]
	public void BarrelOnTheRoadFloorFailsTheLevel()
	{
		CarController truck = Play.Level<CarController>();
		BarrelFall barrel = new GameObject("Barrel").AddComponent<BarrelFall>();
		barrel.LevelFailedPanel = truck.LevelFailedPanel;
		// The barrel is added after the first frame, so one more frame runs its Start.
		Engine.Frame(Play.Step);
		// The sound is started so that the assert can see the failure stop it.
		truck.GetComponent<AudioSource>().Play();
		Play.Hit(barrel, "Road");
		Assert.False(truck.LevelFailedPanel.activeSelf);
		// Only "RoadFloor" fails the level, and two hits still give one death and one
		// interstitial.
		Play.Hit(barrel, "RoadFloor");
		Play.Hit(barrel, "RoadFloor");
		Assert.True(truck.LevelFailedPanel.activeSelf);
		Assert.False(truck.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Death1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Steer"));
		Assert.Equal(1, AdsManager.Instance.Interstitials);
		Play.Run(0.8f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CargoFailsTheLevelOnlyOnceMoreThanOneAndAHalfBelowItsStart()
	{
		CarController truck = Play.Level<CarController>();
		Transform cargo = GameObject.Find("Cargo").transform;
		// The cargo began at y 2 in Scenes; 0.6 is 1.4 below that and must not fail.
		cargo.position = new Vector3(0, 0.6f, 0);
		Engine.Frame(Play.Step);
		Assert.False(truck.LevelFailedPanel.activeSelf);
		// 0.4 is 1.6 below the start: the level fails, and time is frozen within 0.8 s.
		cargo.position = new Vector3(0, 0.4f, 0);
		Play.Run(0.8f);
		Assert.True(truck.LevelFailedPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Death1"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, AdsManager.Instance.Interstitials);
	}

	[Fact]
	public void LevelSelectionUnlocksEachNextLevelAndShowsItsStars()
	{
		PlayerPrefs.DeleteAll();
		for (int level = 1; level <= 10; level++)
		{
			// Every level is marked complete with 20 seconds left.
			PlayerPrefs.SetInt("Complete" + level + "Value", 1);
			PlayerPrefs.SetFloat("TimeLeft" + level, 20);
		}
		Scenes.Mainn();
		Engine.Frame(Play.Step);
		for (int level = 1; level <= 10; level++)
		{
			Assert.Equal("3", Stars(level));
			// Each completed level hides the lock of the next.
			Assert.Null(GameObject.Find("Lock" + (level + 1)));
		}
	}

	[Fact]
	public void StarRatingsKeepTheBestAndFollowEachLevelsSteps()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Highest1", 1);
		// Levels 1 and 2 both keep 12 seconds yet expect three and two stars, and levels 6 and 7
		// both keep 3 yet expect one and none. Highest1 is the only extra setting, and it is on
		// level 1.
		int[] levels = { 1, 2, 3, 6, 7 };
		float[] times = { 12, 12, 7, 3, 3 };
		for (int i = 0; i < levels.Length; i++)
		{
			PlayerPrefs.SetInt("Complete" + levels[i] + "Value", 1);
			PlayerPrefs.SetFloat("TimeLeft" + levels[i], times[i]);
		}
		// Level 8 has a death and no completion, so it gets no stars and Lock9 stays shown.
		PlayerPrefs.SetInt("Death8", 1);
		Scenes.Mainn();
		Engine.Frame(Play.Step);
		Assert.Equal(new[] { "3", "2", "1", "1", "", "" }, new[] { 1, 2, 3, 6, 7, 8 }.Select(Stars));
		Assert.NotNull(GameObject.Find("Lock9"));
	}

	[Fact]
	public void SwipeTurnsTheCameraAroundItsTargetAndTheJeepHeadsForItsDestination()
	{
		Engine.NewScene();
		Rotation rotation = new GameObject("Camera").AddComponent<Rotation>();
		rotation.target = new GameObject("Truck").transform;
		rotation.transform.position = new Vector3(0, 0, -10);
		// With no touch at all, a half-second frame already moves the camera round to negative x.
		Engine.Frame(0.5f);
		Assert.True(rotation.transform.position.x < 0);
		// Each touch lasts one frame because Engine.Frame clears them. This one begins at x 100
		// and the next ends at 130, a swipe of 30 to the right, after which a one-second frame
		// brings the camera to positive x.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2 { x = 100 } });
		Engine.Frame(Play.Step);
		Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2 { x = 130 } });
		Engine.Frame(1);
		Assert.True(rotation.transform.position.x > 0);

		Jeep jeep = new GameObject("Jeep").AddComponent<Jeep>();
		// The agent is set by hand; its SetDestination here keeps the target and finds no path.
		jeep.agent = jeep.gameObject.AddComponent<NavMeshAgent>();
		jeep.dest = new GameObject("Dest").transform;
		jeep.dest.position = new Vector3(3, 0, 4);
		// After one frame the agent holds Dest's position.
		Engine.Frame(Play.Step);
		Assert.Equal(new Vector3(3, 0, 4), jeep.agent.destination);
	}

	[Fact]
	public void PlayStoresEachLevelsTimeHidesTheMenuAndALevelButtonStartsThatLevel()
	{
		PlayerPrefs.DeleteAll();
		MainMenu menu = Scenes.Mainn();
		Engine.Frame(Play.Step);
		// Play writes Level1Time to Level10Time from LevelTimes, which are all 50 by default.
		menu.Play();
		for (int level = 1; level <= 10; level++)
		{
			Assert.Equal(50, PlayerPrefs.GetFloat("Level" + level + "Time"));
		}
		Assert.Null(GameObject.Find("Logo"));
		Assert.Null(GameObject.Find("Buttons"));
		// PlayLevel(4) stores 4 in Ali, copies Level4Time into Time and loads SimpleTown.
		menu.PlayLevel(4);
		Assert.Equal(4, PlayerPrefs.GetInt("Ali"));
		Assert.Equal(50, PlayerPrefs.GetFloat("Time"));
		Assert.Equal("SimpleTown", Application.loadedLevelName);
	}
}
