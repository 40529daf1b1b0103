// The start: plays Unity's part. It loads a scene ("Main Menu" when none is named), then passes a player's commands,
// one a line, to the game's scripts and prints what they log.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The scene name last printed. ShowScene compares against it, so a "scene:" line appears only
	/// when a command has changed the level.
	/// </summary>
	static string scene;

	static void Main(string[] args)
	{
		Scenes.Register();
		PlayerPrefs.Open("playerprefs.txt");
		// LoadLevel builds the scene and sends Awake and OnEnable. The one Frame after it runs
		// Start and the first Update, so the scene is live before the first command is read.
		Engine.LoadLevel(args.Length > 0 ? args[0] : "Main Menu");
		Engine.Frame();
		ShowScene();
		string line;
		while((line = Console.ReadLine()) != null)
			Command(line);
		// The preferences are written to the file only here, after input ends.
		PlayerPrefs.Save();
	}

	public static void Command(string line)
	{
		Console.WriteLine("> " + line);
		// Only the first space splits the line. "show Score Horse" gives the command "show" and
		// the name "Score Horse", which show splits again into two objects.
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		switch(words[0])
		{
			// The press and the release happen in the same instant, with no frame between them.
			case "tap": Touch(name, true); Touch(name, false); break;
			case "down": Touch(name, true); break;
			case "up": Touch(name, false); break;
			// Run plays seconds times 30 frames, rounded, so "wait 0.5" runs 15 frames.
			case "wait": Engine.Run(Number(name)); break;
			case "tilt": Input.acceleration = new Vector3(Number(name), 0, 0); break;
			case "hit": Contact(name, Engine.Collide); break;
			case "enter": Contact(name, Engine.Trigger); break;
			case "show":
				foreach(string each in name.Split(' ', StringSplitOptions.RemoveEmptyEntries))
					Show(each);
				break;
			case "prefs":
				foreach(string key in PlayerPrefs.Keys())
					Console.WriteLine(key + " = " + PlayerPrefs.GetString(key));
				break;
			case "": break;
			default: Console.WriteLine("commands: tap, down, up NAME; wait SECONDS; tilt X; hit, enter NAME; show NAME...; prefs"); break;
		}
		ShowScene();
	}

	static void ShowScene()
	{
		if(Application.loadedLevelName != scene)
			Console.WriteLine("scene: " + (scene = Application.loadedLevelName));
	}

	static float Number(string text)
	{
		float value;
		// A failed parse leaves 0, so "wait x" runs no frames. The invariant culture reads "1.5"
		// the same on any machine.
		float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}

	static GameObject Found(string name)
	{
		GameObject found = Engine.Find(name);
		if(!found)
			Console.WriteLine("no object " + name);
		return found;
	}

	static void Touch(string name, bool down)
	{
		GameObject touched = Found(name);
		// Found has already reported a missing object, so this line is only printed for one that
		// exists but is inactive.
		if(touched && !Engine.Touch(touched, down))
			Console.WriteLine(name + " is not active");
	}

	// the horse runs into it, as the physics engine would report
	static void Contact(string name, Action<GameObject, GameObject> contact)
	{
		// Both lookups run before the test, so every missing name is reported.
		GameObject horse = Found("Horse"), other = Found(name);
		if(horse && other)
			contact(horse, other);
	}

	static void Show(string name)
	{
		GameObject shown = Found(name);
		if(!shown)
			return;
		string line = name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + ", at " + shown.transform.position + ", scale " + shown.transform.localScale;
		if(shown.GetComponent<TextMesh>())
			line += ", text \"" + shown.GetComponent<TextMesh>().text + "\"";
		if(shown.renderer && shown.renderer.material.mainTexture)
			line += ", texture " + shown.renderer.material.mainTexture.name;
		Console.WriteLine(line);
	}
}
