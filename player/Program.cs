using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start. It hands the engine stand-in the four scenes, loads scene 0 and runs a frame, then
/// reads the player's touches from standard input, one a line:
/// "object Component.member [value]", "frames N" or "destroy object".
/// </summary>
public static class Program {

	public const float frame_time = 0.02f;

	public static void Main()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			{
			try {
				object result = Run (line);
				if (result != null)
					Console.WriteLine (result);
				}
			catch (Exception e) {
				// Members are called through MethodInfo.Invoke, which wraps what they throw in
				// TargetInvocationException, so the inner message is the useful one; lookup errors
				// thrown here directly have no inner exception.
				Console.WriteLine ((e.InnerException ?? e).Message);
				}
			}
	}

	public static void Start()
	{
		Engine.Reset ();
		Engine.scenes.AddRange (Scenes.build_order);
		Engine.Load (0);
		// One frame lets the first scene's scripts run Start before the first command arrives.
		Engine.Frame (frame_time);
	}

	/// <summary>
	/// Runs one command and returns what the member returns or holds.
	/// </summary>
	public static object Run(string line)
	{
		// The line splits into at most three parts, so a value may contain spaces; a line of fewer
		// than two words does nothing.
		string[] words = line.Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2)
			return null;
		if (words [0] == "frames") {
			// Each frame lasts frame_time, so "frames 50" advances one unscaled second; a count of
			// zero or less runs none.
			for (int loop = int.Parse (words [1]); loop > 0; loop--)
				Engine.Frame (frame_time);
			return null;
			}
		if (words [0] == "destroy") {
			UnityEngine.Object.Destroy (Find (words [1]));
			return null;
			}

		GameObject game_object = Find (words [0]);
		string[] names = words [1].Split ('.');
		object target = names [0] == "GameObject" ? game_object : (object)game_object.GetComponent (ComponentType (names [0]));
		if (target == null)
			throw new ArgumentException (words [0] + " has no " + names [0]);
		string value = words.Length > 2 ? words [2] : null;
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Methods win over fields and properties: with no value only a parameterless method
		// matches, with a value only a one-parameter method, and the first such overload found is
		// used.
		MethodInfo method = target.GetType ().GetMethods (all).FirstOrDefault (m => m.Name == names [1] && m.GetParameters ().Length == (value == null ? 0 : 1));
		if (method != null)
			return method.Invoke (target, value == null ? null : new[] { Convert (value, method.GetParameters () [0].ParameterType) });
		FieldInfo field = target.GetType ().GetField (names [1], all);
		if (field != null) {
			// A field or property is set first and then read back, so the printed result is the
			// stored value.
			if (value != null)
				field.SetValue (target, Convert (value, field.FieldType));
			return field.GetValue (target);
			}
		PropertyInfo property = target.GetType ().GetProperty (names [1], all);
		if (property == null)
			throw new ArgumentException (names [0] + " has no " + names [1]);
		if (value != null)
			property.SetValue (target, Convert (value, property.PropertyType));
		return property.GetValue (target);
	}

	public static GameObject Find(string name)
	{
		GameObject found = Engine.objects.FirstOrDefault (o => o.name == name);
		if (found == null)
			throw new ArgumentException ("no object " + name);
		return found;
	}

	static Type ComponentType(string name)
	{
		// Searches the game's assembly and the engine's by short type name; the first
		// Component-derived match wins.
		Type type = new[] { typeof (GameManager).Assembly, typeof (Component).Assembly }.SelectMany (a => a.GetTypes ()).FirstOrDefault (t => t.Name == name && typeof (Component).IsAssignableFrom (t));
		if (type == null)
			throw new ArgumentException ("no component " + name);
		return type;
	}

	/// <summary>
	/// A value naming an object passes that object, or its component of the wanted type.
	/// </summary>
	static object Convert(string value, Type type)
	{
		if (type == typeof (string))
			return value;
		if (type.IsEnum)
			return Enum.Parse (type, value);
		if (type == typeof (GameObject))
			return Find (value);
		if (typeof (Component).IsAssignableFrom (type))
			return Find (value).GetComponent (type);
		// Invariant culture, so decimals use a dot: "0.5" becomes 0.5f for a float member.
		return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}
}
