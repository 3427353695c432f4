using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level as a player reaches it: saved settings cleared, the level picked on the menu,
/// the SimpleTown scene built as the example builds it and its first frame run.
/// </summary>
static class Play
{
	/// <summary>
	/// One frame is 0.02 s, so Run(1.1f) is 55 frames and Run(0.6f) is 30.
	/// </summary>
	public const float Step = 0.02f;

	public static void NewGame(int level, float time)
	{
		PlayerPrefs.DeleteAll();
		// Instance is static and outlives a test; a new one starts with BannerShown false and
		// Interstitials 0.
		AdsManager.Instance = new AdsManager();
		// This must come before PlayLevel, which copies "Level{n}Time" into "Time"; a key that was
		// never set reads back as 0.
		PlayerPrefs.SetFloat("Level" + level + "Time", time);
		// The menu object is dropped when SimpleTown calls Engine.NewScene, which clears every
		// object; only its PlayerPrefs writes and the loaded scene name remain.
		new GameObject("Menu").AddComponent<MainMenu>().PlayLevel(level);
	}

	public static Controller Level<Controller>(int level = 1, float time = 50) where Controller : MonoBehaviour, new()
	{
		NewGame(level, time);
		Controller truck = Scenes.SimpleTown<Controller>(level);
		// This first frame calls Start on every script of an active object, ahead of FixedUpdate,
		// Update and LateUpdate.
		Engine.Frame(Step);
		return truck;
	}

	public static void Run(float seconds)
	{
		// Math.Round keeps float error in seconds / Step from adding or losing a frame, since 1.1f
		// / 0.02f may land just off 55.
		for (int frame = 0; frame < System.Math.Round(seconds / Step); frame++)
		{
			Engine.Frame(Step);
		}
	}

	public static void Press()
	{
		// Engine.Frame clears keysDown at its end, so the press lasts exactly this one frame.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(Step);
	}

	public static void Hit(Component script, string name, string message = "OnCollisionEnter")
	{
		GameObject other = new GameObject(name);
		// SendMessage reaches every script on the object, including the truck's MainMenu, and
		// skips any script without the method. A collision message gets a Collision around the new
		// object; any other message gets that object's new Collider.
		script.gameObject.SendMessage(message, message == "OnCollisionEnter" ? new Collision(other) : other.AddComponent<Collider>());
	}
}

public class CarControllerTests
{
	[Fact]
	public void LevelStartHidesPanelsPlacesTheTruckAndClearsThisLevelsResult()
	{
		Play.NewGame(3, 30);
		// These settings stand for an earlier try at level 3; the asserts below expect Start to
		// clear them and turn the sound back on.
		PlayerPrefs.SetInt("Death3", 1);
		PlayerPrefs.SetInt("Complete3Value", 1);
		PlayerPrefs.SetInt("SoundValue", 1);
		AudioListener.volume = 0;
		AdsManager.Instance.ShowBanner();
		CarController truck = Scenes.SimpleTown<CarController>(3);
		// The spawn is moved before the first frame, so Start sees (5, 1, 7) rather than the (0,
		// 1, 0) that SimpleTown gave it.
		GameObject.Find("CargoTransform3").transform.position = new Vector3(5, 1, 7);
		Engine.Frame(Play.Step);

		// Find returns only active objects, and SimpleTown made all of these, so null means each
		// one was hidden by the first frame.
		Assert.All(new[] { "PauseMenu", "Panel3", "TimeUp", "Time", "LevelComplete", "LevelComplete1", "LevelComplete2", "LevelComplete3", "LevelComplete101", "LevelComplete102", "LevelComplete103", "LevelFailed", "GearDown" }, name => Assert.Null(GameObject.Find(name)));
		Assert.NotNull(GameObject.Find("Panel"));
		Assert.Equal(new Vector3(5, 1, 7), truck.transform.position);
		// With a 30-second limit the dummy clock reads one less, with no space after the colon,
		// unlike the live clock's "Time: 49".
		Assert.Equal("Time:29", truck.DummyClock.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Death3"));
		Assert.Equal(0, PlayerPrefs.GetInt("Complete3Value"));
		Assert.Equal(1, AudioListener.volume);
		Assert.False(AdsManager.Instance.BannerShown);
	}

	[Fact]
	public void DrivingControlsSetTorqueBrakesLightsAndStartTheClock()
	{
		CarController truck = Play.Level<CarController>();
		Renderer light = truck.LeftLight.GetComponent<Renderer>();
		AudioSource brakes = GameObject.Find("CarBrakes").GetComponent<AudioSource>();
		Play.Run(1);
		truck.Acceleration(true);
		Assert.Equal(20, truck.Wheel_RL.motorTorque);
		Assert.Equal(20, truck.Wheel_RR.motorTorque);
		Engine.Frame(Play.Step);
		// Once the throttle is on and a frame has run, the dummy clock is hidden and the live
		// clock shows 49 of the 50-second limit.
		Assert.Null(GameObject.Find("DummyTime"));
		Assert.Equal("Time: 49", truck.Clock.text);
		truck.Acceleration(false);
		Assert.Equal(0, truck.Wheel_RL.motorTorque);
		Assert.Equal(20, truck.Wheel_RR.brakeTorque);

		// The truck is reported as moving forward at 5 so that the handbrake is tested while
		// moving; nothing here moves it.
		truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		truck.HandBrake(true);
		Assert.Equal(0.04f, truck.Wheel_RR.forwardFriction.stiffness);
		Assert.Equal(0.08f, truck.Wheel_RL.sidewaysFriction.stiffness);
		Assert.Equal(50, truck.Wheel_FL.brakeTorque);
		Assert.True(light.enabled);
		Assert.Same(truck.Left, light.material);
		Assert.True(brakes.isPlaying);
		truck.HandBrake(false);
		Assert.Equal(1, truck.Wheel_RR.sidewaysFriction.stiffness);
		Assert.Equal(0, truck.Wheel_FR.brakeTorque);
		Assert.False(light.enabled);

		// The throttle is on again when GearOn is called, and the rear torque turns negative at
		// once.
		truck.Acceleration(true);
		truck.GearOn();
		Assert.Equal(-20, truck.Wheel_RL.motorTorque);
		Assert.True(truck.GearDown.activeSelf);
		Assert.Same(truck.Right, light.material);
		// A second Acceleration(true) in reverse expects a magnitude of 15, not 20, and GearOff
		// then flips only the sign.
		truck.Acceleration(true);
		Assert.Equal(-15, truck.Wheel_RR.motorTorque, 3);
		truck.GearOff();
		Assert.Equal(15, truck.Wheel_RR.motorTorque, 3);
		Assert.True(truck.GearUp.activeSelf);
		Assert.False(light.enabled);

		truck.BrakeApplied();
		Assert.Equal(100, truck.Wheel_RL.brakeTorque);
		Assert.True(brakes.isPlaying);
		truck.BrakeExit();
		Assert.Equal(0, truck.Wheel_RL.brakeTorque);
		Assert.False(brakes.isPlaying);

		// Over this one-second frame, 15 rpm is 15 × 360 / 60 = 90 degrees, which turns the
		// wheel's forward vector straight down.
		truck.Wheel_FL.rpm = 15;
		Engine.Frame(1);
		Assert.Equal(-1, (truck.Wheel_TFL.rotation * Vector3.forward).y, 3);
		// Physics.Raycast here always returns false, and the expected 0.3 is the collider's height
		// of 0.5 less its 0.2 suspension distance.
		Assert.Equal(0.3f, truck.Wheel_TFL.position.y, 3);
	}

	/// <summary>
	/// The rear-left wheel's rpm sets the pitch. SimpleTown's GearRatio is {30, 60, 90, 120, 150},
	/// and the cases cover 0, values within that range, 250 in reverse and 850 far above it.
	/// </summary>
	[Theory]
	[InlineData(100, false, 1.6f)]
	[InlineData(250, false, 1.5f)]
	[InlineData(0, false, 0.5f)]
	[InlineData(250, true, 1f)]
	[InlineData(850, false, 2.1f)]
	public void EnginePitchRisesThroughEachGearBand(float rpm, bool reverse, float pitch)
	{
		CarController truck = Play.Level<CarController>();
		if (reverse)
		{
			truck.GearOn();
		}
		truck.Acceleration(true);
		truck.Wheel_RL.rpm = rpm;
		Engine.Frame(Play.Step);
		Assert.Equal(pitch, truck.GetComponent<AudioSource>().pitch, 3);
	}

	[Fact]
	public void TimeUpComesOnceTheClockHasPassedZeroAndFreezesPlay()
	{
		// A 2-second limit; Run(2.5f) then adds 125 frames.
		CarController truck = Play.Level<CarController>(1, 2);
		truck.Acceleration(true);
		Play.Run(2.5f);
		Assert.Equal("Time: 0", truck.Clock.text);
		// The clock already shows 0 but the panel has not come yet; it appears within the next 0.6
		// s.
		Assert.False(truck.TimeUp.activeSelf);
		Play.Run(0.6f);
		Assert.True(truck.TimeUp.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Death1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Steer"));
		Assert.Equal(1, Time.timeScale);
		// The freeze trails the panel: time scale is still 1 just before this and 0 after 55 more
		// frames. From then on deltaTime is 0, the frame clock stops and no Invoke falls due.
		Play.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AdsManager.Instance.BannerShown);
		Assert.Equal(1, AdsManager.Instance.Interstitials);
	}

	[Fact]
	public void CrashIntoAnObstacleFailsTheLevelAndADeadTruckIgnoresEscape()
	{
		CarController truck = Play.Level<CarController>();
		// Hitting "Wall(Clone)" is expected not to fail the level; hitting a "Bus" does.
		Play.Hit(truck, "Wall(Clone)");
		Assert.False(truck.LevelFailedPanel.activeSelf);
		Play.Hit(truck, "Bus");
		// The second hit must not count again: one death and one interstitial.
		Play.Hit(truck, "Bus");
		Assert.True(truck.LevelFailedPanel.activeSelf);
		Assert.Null(GameObject.Find("Panel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Death1"));
		Assert.Equal(1, AdsManager.Instance.Interstitials);
		// The freeze lands between 0.4 and 0.6 s after the crash.
		Play.Run(0.4f);
		Assert.Equal(1, Time.timeScale);
		Play.Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("Steer"));
		// Update still runs at time scale 0, so Escape does reach the script; the failed truck
		// must not open the pause menu.
		Play.Press();
		Assert.Null(GameObject.Find("PauseMenu"));
	}

	/// <summary>
	/// The seconds left pick the panel: 50 gives three stars, 14.5 two and 9.5 one, and level 10
	/// uses the 101 to 103 panels instead.
	/// </summary>
	[Theory]
	[InlineData(1, 50, "LevelComplete3")]
	[InlineData(1, 14.5f, "LevelComplete2")]
	[InlineData(1, 9.5f, "LevelComplete1")]
	[InlineData(10, 50, "LevelComplete103")]
	[InlineData(10, 14.5f, "LevelComplete102")]
	[InlineData(10, 9.5f, "LevelComplete101")]
	public void ParkingStoppedInTheBoxCompletesTheLevelByTheSecondsLeft(int level, float time, string panel)
	{
		CarController truck = Play.Level<CarController>(level, time);
		// This point is inside the parking box, and the wheel rpm is still the 0 that SimpleTown
		// left, so the truck counts as stopped.
		truck.transform.position = new Vector3(19.5f, 1, -36.5f);
		Engine.Frame(Play.Step);
		string[] panels = { "LevelComplete1", "LevelComplete2", "LevelComplete3", "LevelComplete101", "LevelComplete102", "LevelComplete103" };
		// Exactly one of the six panels may be active.
		Assert.Equal(new[] { panel }, panels.Where(name => GameObject.Find(name) != null));
		Assert.Equal(1, PlayerPrefs.GetInt("Complete" + level + "Value"));
		// The saved seconds left are expected to be one above the limit given, for example 15.5
		// for 14.5.
		Assert.Equal(time + 1, PlayerPrefs.GetFloat("TimeLeft" + level), 3);
		Play.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, AdsManager.Instance.Interstitials);
	}

	[Fact]
	public void ParkingNeedsTheTruckStoppedAndInsideTheBox()
	{
		CarController truck = Play.Level<CarController>();
		truck.transform.position = new Vector3(19.5f, 1, -36.5f);
		// The truck is inside the box, but a wheel is still turning at 10 rpm.
		truck.Wheel_RL.rpm = 10;
		Engine.Frame(Play.Step);
		truck.Wheel_RL.rpm = 0;
		// Now it is stopped, but 1.5 further along z than the box point, so outside.
		truck.transform.position = new Vector3(19.5f, 1, -38);
		Engine.Frame(Play.Step);
		Assert.Equal(0, PlayerPrefs.GetInt("Complete1Value"));
		Assert.Null(GameObject.Find("LevelComplete3"));
	}

	[Fact]
	public void EscapeAndTheButtonsPauseAndResume()
	{
		CarController truck = Play.Level<CarController>();
		// Escape while driving pauses: the menu is shown, time is frozen, Steer is 0 and the
		// banner is up. A second Escape undoes each of these.
		Play.Press();
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("Steer"));
		Assert.True(AdsManager.Instance.BannerShown);
		Play.Press();
		Assert.Null(GameObject.Find("PauseMenu"));
		Assert.NotNull(GameObject.Find("Panel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Steer"));
		Assert.False(AdsManager.Instance.BannerShown);
		// After the pause button, Escape is expected to resume, ending at time scale 1.
		truck.OnPause();
		Play.Press();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextRestartMenuAndBackLoadTheirScenes()
	{
		CarController truck = Play.Level<CarController>(4);
		// NewGame stored only Level4Time, so this is the value that OnNext must carry into "Time"
		// for level 5.
		PlayerPrefs.SetFloat("Level5Time", 35);
		truck.OnNext();
		Assert.Equal("SimpleTown", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("Ali"));
		Assert.Equal(35, PlayerPrefs.GetFloat("Time"));
		// Clearing the loaded name and the time scale first shows that Restart itself loads the
		// scene and restores time scale 1.
		Application.LoadLevel("");
		Time.timeScale = 0;
		truck.Restart();
		Assert.Equal("SimpleTown", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		truck.OnMenu();
		Assert.Equal("Mainn", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("BackFromGame"));
		Assert.Equal(1, Time.timeScale);

		// NewGame left no Level10Time, so reading 50 afterwards shows that Back wrote the level
		// times.
		BackToMenu(truck.Back);
		Assert.Equal(50, PlayerPrefs.GetFloat("Level10Time"));
		Assert.Null(GameObject.Find("Logo"));
		Assert.Null(GameObject.Find("Buttons"));
		// With Panel3 shown, OnBack is expected only to close it and leave Just at 0.
		truck.Panel3.SetActive(true);
		truck.OnBack();
		Assert.Equal(0, PlayerPrefs.GetInt("Just"));
		Assert.False(truck.Panel3.activeSelf);
		BackToMenu(truck.OnBack2);
	}

	static void BackToMenu(System.Action button)
	{
		// The flags and the loaded name are reset first, so the asserts see only what the button
		// wrote.
		PlayerPrefs.SetInt("BackFromGame", 0);
		PlayerPrefs.SetInt("Just", 0);
		Application.LoadLevel("");
		button();
		Assert.Equal("Mainn", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("BackFromGame"));
		Assert.Equal(1, PlayerPrefs.GetInt("Just"));
	}
}
