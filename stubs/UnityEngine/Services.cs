// Stand-in for the game engine: its clock, saved settings, input, scene loading and physics
// queries. Nothing here reaches a device or a disk; the settings live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.GetValueOrDefault(key) is int value ? value : 0; }
		public static float GetFloat(string key) { return values.GetValueOrDefault(key) is float value ? value : 0; }
		public static string GetString(string key) { return values.GetValueOrDefault(key) as string ?? ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }

		// Host side.
		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Host side: the keys pressed and the touches of the coming frame; the frame clears them.
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene last asked for; the host builds it.
		/// </summary>
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// The stand-in has no colliders, so a ray hits nothing.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class Random
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
