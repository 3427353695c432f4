// The start: plays the game engine's part for one round of the game. It opens the menu,
// plays level 1 to its parking box, goes on to level 2 and back to the level selection, and
// prints what the scripts did.
using UnityEngine;
using Console = System.Console;

const float Step = 0.02f;

MainMenu menu = Scenes.Mainn();
Engine.Frame(Step);
menu.Play();
// The player picks level 1 on the level selection.
menu.PlayLevel(1);

CarController truck = Scenes.SimpleTown<CarController>(1);
Engine.Frame(Step);
Console.WriteLine("Before driving: " + truck.DummyClock.text);
// Ten seconds with the throttle on. The engine's physics would turn the wheels; the host
// sets what it would.
truck.Acceleration(true);
for (int frame = 0; frame < 500; frame++)
{
	truck.Wheel_RL.rpm = 300;
	Engine.Frame(Step);
}
Console.WriteLine("Driving: " + truck.Clock.text + ", engine pitch " + truck.GetComponent<AudioSource>().pitch);
// The physics would have driven the truck into the parking box; it stops there.
truck.Acceleration(false);
truck.Wheel_RL.rpm = 0;
truck.transform.position = new Vector3(19.5f, 1, -36.5f);
for (int frame = 0; frame < 200 && Time.timeScale > 0; frame++)
{
	Engine.Frame(Step);
}
string shown = truck.LevelCompletePanel3.activeSelf ? "LevelComplete3" : truck.LevelCompletePanel2.activeSelf ? "LevelComplete2" : truck.LevelCompletePanel1.activeSelf ? "LevelComplete1" : "none";
Console.WriteLine("Parked: " + truck.Clock.text + ", panel " + shown + ", time scale " + Time.timeScale);
Console.WriteLine("Level 1 saved: Complete1Value " + PlayerPrefs.GetInt("Complete1Value") + ", TimeLeft1 " + PlayerPrefs.GetFloat("TimeLeft1"));

truck.OnNext();
Console.WriteLine("Next: loads " + Application.loadedLevelName + ", Ali " + PlayerPrefs.GetInt("Ali") + ", Time " + PlayerPrefs.GetFloat("Time"));

Scenes.Mainn();
Engine.Frame(Step);
int stars = GameObject.Find("1Star3") != null ? 3 : GameObject.Find("1Star2") != null ? 2 : GameObject.Find("1Star1") != null ? 1 : 0;
Console.WriteLine("Level selection: level 1 has " + stars + " stars, Lock2 " + (GameObject.Find("Lock2") == null ? "hidden" : "shown"));
