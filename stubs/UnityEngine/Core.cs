// Stand-in of the Unity engine (UnityEngine): maths, time, prefs, logging and level loading, with
// only the members the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler(Vector3 euler)
		{
			double h = Math.PI / 360.0;
			double cx = Math.Cos(euler.x * h), sx = Math.Sin(euler.x * h), cy = Math.Cos(euler.y * h), sy = Math.Sin(euler.y * h), cz = Math.Cos(euler.z * h), sz = Math.Sin(euler.z * h);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		/// <summary>
		/// Prints to standard output; Unity's Debug.Log writes to its console and log file instead.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A writable field that Engine.Frame sets each frame; in Unity deltaTime is a read-only
		/// property.
		/// </summary>
		public static float deltaTime;
	}

	// Kept in memory; an unset key reads 0.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(int index) { Engine.pending_level = index; }

		// Progress rises by a quarter a frame; the level loads at the end of the frame it is done.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.async_load = new AsyncOperation { level = index };
		}

		/// <summary>
		/// Only prints the address; Unity's OpenURL opens it in the browser or store.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
