using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// The start: plays the host's part for the game's scripts. It loads scene 0 and runs frames as
/// the player types, one action a line.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Launch ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine ("cannot do \"" + line + "\": " + e.Message);
			}
		}
	}

	public static void Launch ()
	{
		Engine.Launch (Scenes.Build);
	}

	public static void Do (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var arg = words.Length > 1 ? words [1] : null;
		var car = GameObject.FindWithTag ("vehicle");
		switch (words.FirstOrDefault ()) {
		case "click":
			Click (arg, words.Length > 2 ? int.Parse (words [2]) : null);
			break;
		case "wait":
			for (int i = (int)Math.Round (double.Parse (arg, CultureInfo.InvariantCulture) * 50); i > 0 && !Engine.quit; i--) {
				Engine.Frame ();
			}
			break;
		case "enter":
			var trigger = GameObject.Find (arg)?.GetComponent<Collider> ();
			if (car == null || trigger == null) {
				throw new ArgumentException ("no car, or no active stop " + arg);
			}
			Engine.Enter (car, trigger);
			break;
		case "leave":
			Engine.Leave (car);
			break;
		case "crash":
			Engine.Send (car, "OnCollisionEnter", new Collision { gameObject = GameObject.FindWithTag ("CarCrash") });
			break;
		case "ad":
			Advertisement.next = Enum.Parse<ShowResult> (arg, true);
			break;
		case "look":
			Look ();
			break;
		case null:
			break;
		default:
			Console.WriteLine ("actions: click HANDLER [N], wait SECONDS, enter OBJECT, leave, crash, ad finished|skipped|failed, look");
			break;
		}
	}

	/// <summary>
	/// Presses the button wired to handler, on the first active script that has it. Where buttons
	/// are wired to it, one must show (its object active, its Canvas on) and not be locked.
	/// </summary>
	static void Click (string handler, int? n)
	{
		var buttons = Engine.scene.SelectMany (g => g.components.OfType<Button> ()).Where (b => b.onClick == handler).ToList ();
		var shown = buttons.Where (b => b.gameObject.activeSelf && b.GetComponent<Canvas> ()?.enabled != false).ToList ();
		var script = Engine.scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).FirstOrDefault (s => s.GetType ().GetMethod (handler) != null);
		if (buttons.Count > 0 && !shown.Any (b => b.interactable)) {
			Engine.Print (handler + (shown.Count > 0 ? " is locked" : " does not show now"));
		} else if (script == null) {
			Engine.Print ("no button for " + handler + " here");
		} else {
			Engine.Call (script, handler, n);
		}
	}

	/// <summary>Prints each active object with what shows on it, then the PlayerPrefs.</summary>
	static void Look ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel + (Time.timeScale == 0 ? ", paused" : ""));
		foreach (var g in Engine.scene.Where (g => g.activeSelf)) {
			Console.WriteLine ("  " + g.name + " " + string.Join (", ", g.components.Select (Shows).Where (s => s != "")));
		}
		Console.WriteLine ("  prefs: " + string.Join (" ", PlayerPrefs.prefs.Select (p => p.Key + "=" + p.Value)));
	}

	static string Shows (Component c)
	{
		if (c is Behaviour b && !b.enabled) {
			return c.GetType ().Name + " off";
		}
		switch (c) {
		case Text t:
			return "\"" + t.text + "\"";
		case Image i:
			return "fill " + i.fillAmount;
		case Button button:
			return button.interactable ? "" : "locked";
		case Animator a:
			return string.Join (" ", a.parameters.Select (p => p.Key + "=" + p.Value));
		case Renderer r:
			return string.Join (" ", r.materials.Select (m => m.name));
		case AudioSource s:
			return "volume " + s.volume;
		}
		return "";
	}
}
