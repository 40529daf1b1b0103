using System.IO;
using UnityEngine;
using Xunit;

// the tests share the engine's static state: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes as a player would, through the example's own commands.
public abstract class GameTest
{
	protected const string Package = AdNetworkID_Android.PACKAGE_NAME + ".";
	protected readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Every test starts from the same state: horse 1, sound and music on, time running and no
	/// tilt.
	/// </summary>
	protected GameTest()
	{
		Scenes.Register();
		// Horse Selection restores unlock_all when it opens, so a purchase left by an earlier test
		// has to be consumed first.
		GoogleIAB.consumeProduct(Package + "unlock_all");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.acceleration = new Vector3(0, 0, 0);
		StaticVariables.HorseID = 1;
		StaticVariables.soundsEnabled = StaticVariables.MusicEnabled = true;
		// The log is captured so tests can check what the game wrote, such as failed purchases or
		// opened store addresses.
		System.Console.SetOut(log);
	}

	protected static void Load(string scene)
	{
		Engine.LoadLevel(scene);
		// One frame lets the scene start up before the test reads it.
		Engine.Frame();
	}

	protected static void Play(params string[] commands)
	{
		foreach(string command in commands)
			Program.Command(command);
	}

	protected static GameObject Find(string path)
	{
		return Engine.Find(path);
	}

	protected static bool Shown(string path)
	{
		return Find(path).activeInHierarchy;
	}

	protected static string Text(string path)
	{
		return Find(path).GetComponent<TextMesh>().text;
	}

	protected static Vector3 At(string path)
	{
		return Find(path).transform.position;
	}
}
