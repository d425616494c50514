// The start: a console host that plays Unity's part. It builds the menu and gameplay scenes in
// code, as the game's scenes would, and feeds them a player's taps, triggers, collisions and
// time from standard input, one command a line, printing what each command changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public const string usage = "commands: tap NAME | enter TAG | exit TAG | hit TAG | wait SECONDS | load LEVEL";
	public static awae_menu menu;
	public static carsscript car;
	/// <summary>
	/// The objects set on or off during the command, with their last state, in the order first set.
	/// </summary>
	private static List<KeyValuePair<GameObject, bool>> switched = new List<KeyValuePair<GameObject, bool>> ();
	private static bool waiting;

	static Host ()
	{
		// Time's own frames only report what they really change: Update sets the same buttons
		// every frame.
		GameObject.onSetActive = (gameObject, on) => {
			if (waiting && gameObject.activeSelf == on)
				return;
			switched.RemoveAll (entry => entry.Key == gameObject);
			switched.Add (new KeyValuePair<GameObject, bool> (gameObject, on));
		};
	}

	public static void Main ()
	{
		Load ("0");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// Runs one command, prints what changed, then loads the level a script asked for, if any.
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		Dictionary<string, string> before = State ();
		switched.Clear ();
		if (!Run (words [0], words.Length > 1 ? words [1].Trim () : ""))
			Console.WriteLine ("not understood here: " + line + "\n" + usage);
		Report (before);
		if (Application.levelRequested != null)
			Load (Application.levelRequested);
	}

	private static bool Run (string verb, string argument)
	{
		float seconds;
		switch (verb) {
		case "tap":
			MethodInfo button = typeof(awae_menu).GetMethod (argument, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (menu == null || button == null || button.GetParameters ().Length > 0)
				return false;
			button.Invoke (menu, null);
			return true;
		case "enter":
		case "exit":
		case "hit":
			if (car == null || argument == "")
				return false;
			// The other object only stands for the tag; it is no part of the scene.
			GameObject other = new GameObject (argument) { tag = argument };
			Player.scene.Remove (other);
			if (verb == "hit")
				car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
			else
				car.gameObject.SendMessage (verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<Collider> ());
			return true;
		case "wait":
			if (!float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				return false;
			waiting = true;
			Player.Wait (seconds);
			waiting = false;
			return true;
		case "load":
			if (argument != "0" && argument != "menu" && argument != "Scene 1" && argument != "2")
				return false;
			Application.LoadLevel (argument);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Drops the scene and builds level 0 (or "menu"), or the gameplay scene for "Scene 1" (the
	/// stages) and level 2 (free mode), then sends Start.
	/// </summary>
	public static void Load (string level)
	{
		Application.levelRequested = null;
		Player.Unload ();
		menu = null;
		car = null;
		Console.WriteLine ("level " + level + " loaded");
		switched.Clear ();
		if (level == "0" || level == "menu") {
			menu = new GameObject ("menu").AddComponent<awae_menu> ();
			// What a player first sees starts active: main and the locked buttons.
			foreach (FieldInfo field in typeof(awae_menu).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (field.FieldType == typeof(GameObject))
					field.SetValue (menu, new GameObject (field.Name, field.Name == "main" || field.Name.StartsWith ("locked")));
			}
			menu.text = new GameObject ("text").AddComponent<Text> ();
			menu.gameObject.SendMessage ("Start");
		} else {
			car = new GameObject ("car").AddComponent<carsscript> ();
			car.gcarrb = car.gameObject.AddComponent<Rigidbody> ();
			car.gamepanel = new GameObject ("gamepanel");
			car.Failedpanel = new GameObject ("Failedpanel", false);
			car.successpanel = new GameObject ("successpanel", false);
			car.xtracam = new GameObject ("xtracam", false);
			car.parkplaces = Many ("parkplaces", 39);
			car.carsets = Many ("carsets", 24);
			car.gameObject.SendMessage ("Start");
		}
		Report (new Dictionary<string, string> ());
	}

	private static GameObject[] Many (string name, int count)
	{
		GameObject[] many = new GameObject[count];
		for (int i = 0; i < count; i++)
			many [i] = new GameObject (name + " " + i, false);
		return many;
	}

	/// <summary>
	/// What the commands may change besides objects: the label, the car's body and the saved stages.
	/// </summary>
	private static Dictionary<string, string> State ()
	{
		Dictionary<string, string> state = new Dictionary<string, string> ();
		if (menu != null)
			state ["text"] = "text: \"" + menu.text.text + "\"";
		if (car != null)
			state ["car"] = car.gcarrb.isKinematic ? "car frozen" : "car released";
		for (int stage = 1; stage <= 15; stage++)
			state ["Stage" + stage] = "saved Stage" + stage + " = " + PlayerPrefs.GetInt ("Stage" + stage);
		return state;
	}

	/// <summary>
	/// Prints the objects switched, a run of numbered ones as one line ("parkplaces 0-14 on"),
	/// then each state that changed.
	/// </summary>
	private static void Report (Dictionary<string, string> before)
	{
		for (int i = 0; i < switched.Count; i++) {
			string name = switched [i].Key.name;
			int space = name.LastIndexOf (' ');
			string prefix = name.Substring (0, space + 1);
			int first = space > 0 ? int.Parse (name.Substring (space + 1)) : 0;
			int last = i;
			while (space > 0 && last + 1 < switched.Count && switched [last + 1].Value == switched [i].Value
			       && switched [last + 1].Key.name == prefix + (first + last + 1 - i))
				last++;
			string run = last > i ? name + "-" + (first + last - i) : name;
			Console.WriteLine (run + (switched [i].Value ? " on" : " off"));
			i = last;
		}
		switched.Clear ();
		foreach (KeyValuePair<string, string> entry in State ()) {
			string old;
			if (before.TryGetValue (entry.Key, out old) && old != entry.Value)
				Console.WriteLine (entry.Value);
		}
	}
}
