// The start's scene builders: they play the part of the game engine's scene loading. Each
// builds a scene's objects in code, under the names that the scripts look up, and fills the
// public fields that the scene would fill.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The "Mainn" scene: the menu, and the level selection with its stars and locks.
	/// </summary>
	public static MainMenu Mainn()
	{
		Engine.NewScene();
		MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.Logo = new GameObject("Logo");
		menu.Buttons = new GameObject("Buttons");
		for (int level = 1; level <= 10; level++)
		{
			for (int star = 1; star <= 3; star++)
			{
				new GameObject(level + "Star" + star);
			}
			if (level > 1)
			{
				new GameObject("Lock" + level);
			}
		}
		GameObject selection = new GameObject("LevelSelection");
		selection.AddComponent<StarScript1>();
		selection.AddComponent<StarScript2>();
		selection.AddComponent<StarScript3>();
		selection.AddComponent<StarScript4>();
		selection.AddComponent<StarScript5>();
		selection.AddComponent<StarScript6>();
		selection.AddComponent<StarScript7>();
		selection.AddComponent<StarScript8>();
		selection.AddComponent<StarScript9>();
		selection.AddComponent<StarScript10>();
		return menu;
	}

	/// <summary>
	/// The "SimpleTown" scene for a level, with the truck driven by Controller: CarController,
	/// or the older CarControls.
	/// </summary>
	public static Controller SimpleTown<Controller>(int level) where Controller : MonoBehaviour, new()
	{
		Engine.NewScene();
		Dictionary<string, object> parts = new Dictionary<string, object>();
		foreach (string wheel in new[] { "FL", "FR", "RR", "RL" })
		{
			WheelCollider collider = new GameObject("Wheel_" + wheel).AddComponent<WheelCollider>();
			collider.transform.position = new Vector3(wheel[1] == 'L' ? -1 : 1, 0.5f, wheel[0] == 'F' ? 1.5f : -1.5f);
			collider.radius = 0.5f;
			collider.suspensionDistance = 0.2f;
			parts["Wheel_" + wheel] = collider;
			parts["Wheel_T" + wheel] = new GameObject("Wheel_T" + wheel).transform;
		}
		foreach (string name in new[] { "LeftLight", "RightLight" })
		{
			GameObject light = new GameObject(name);
			light.AddComponent<Renderer>();
			parts[name] = light;
		}
		foreach (string name in new[] { "GearUp", "GearDown", "WT", "Logo", "Buttons", "TimeUp" })
		{
			parts[name] = new GameObject(name);
		}
		GameObject failed = new GameObject("LevelFailed");
		parts["LevelFailedPanel"] = failed;
		parts["Clock"] = new GameObject("Time").AddComponent<Text>();
		parts["DummyClock"] = new GameObject("DummyTime").AddComponent<Text>();
		parts["Left"] = new Material();
		parts["Right"] = new Material();
		parts["music"] = new AudioClip();
		parts["GearRatio"] = new[] { 30, 60, 90, 120, 150 };
		parts["ALI"] = new[] { new GameObject("Start").transform, new GameObject("Checkpoint").transform };
		parts["Obj"] = new bool[2];
		foreach (string name in new[] { "LevelComplete", "LevelComplete1", "LevelComplete2", "LevelComplete3", "LevelComplete101", "LevelComplete102", "LevelComplete103", "WinTag", "Panel", "Panel3", "PauseMenu", "TimeBackground" })
		{
			new GameObject(name);
		}
		new GameObject("TimeUpSound").AddComponent<AudioSource>();
		new GameObject("CarBrakes").AddComponent<AudioSource>();
		GameObject spawn = new GameObject("CargoTransform" + level);
		spawn.transform.position = new Vector3(0, 1, 0);
		for (int number = 1; number <= 10; number++)
		{
			new GameObject("Level" + number);
		}

		GameObject truck = new GameObject("CargoTruck");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		Controller controller = Fill(truck.AddComponent<Controller>(), parts);
		Fill(truck.AddComponent<MainMenu>(), parts);

		GameObject view = new GameObject("Camera");
		view.AddComponent<Camera>();
		view.AddComponent<CarCamera>().Car = truck.transform;
		GameObject cargo = new GameObject("Cargo");
		cargo.transform.position = new Vector3(0, 2, 0);
		cargo.AddComponent<WoodFall>().LevelFailedPanel = failed;
		return controller;
	}

	/// <summary>
	/// Sets each public field of the script that a part is named for, as a scene does.
	/// </summary>
	static Script Fill<Script>(Script script, Dictionary<string, object> parts)
	{
		foreach (FieldInfo field in typeof(Script).GetFields())
		{
			if (parts.TryGetValue(field.Name, out object part))
			{
				field.SetValue(script, part);
			}
		}
		return script;
	}
}
