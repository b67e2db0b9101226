using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, as Unity does: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game through the start, each test from a new launch of the app.</summary>
static class Game
{
	/// <summary>A new launch: the scripts' static fields at their defaults, PlayerPrefs empty, scene 0.</summary>
	public static void Launch ()
	{
		foreach (var type in typeof (mainUI).Assembly.GetTypes ().Where (t => t.Namespace == null && t.IsSubclassOf (typeof (MonoBehaviour)))) {
			foreach (var field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly)) {
				field.SetValue (null, field.FieldType.IsValueType ? System.Activator.CreateInstance (field.FieldType) : null);
			}
		}
		Program.Launch ();
	}

	public static void Do (params string[] actions)
	{
		foreach (var action in actions) {
			Program.Do (action);
		}
	}

	/// <summary>From a new launch, with levels up to highest cleared, into level's gameplay scene.</summary>
	public static void ToLevel (int level, int highest, int vehicle = 0)
	{
		Launch ();
		PlayerPrefs.SetInt ("HighestLevel", highest);
		Do ("wait 8", "click Play", "click level" + level, "click select_vehicle " + vehicle, "wait 4.02");
	}

	/// <summary>Drives into the stop, waits for the pickup or drop and its 3 s scene, and drives out.</summary>
	public static void Stop (string stop)
	{
		Do ("enter " + stop, "wait 6", "leave");
	}

	public static GameObject Obj (string name)
	{
		return Engine.scene.First (g => g.name == name);
	}

	public static bool Active (string name)
	{
		return Engine.scene.Any (g => g.name == name && g.activeSelf);
	}

	public static T Get<T> (string name) where T : class
	{
		return Obj (name).GetComponent<T> ();
	}
}
