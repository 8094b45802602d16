// The start: plays level 2 for 7 s through the engine stand-in, with a few host actions, and prints what
// changes after each frame. The scripts' print() goes to the engine's log, Player.log in the temp folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

static class Program
{
	static void Main()
	{
		string log = Path.Combine(Path.GetTempPath(), "Player.log");
		// AutoFlush writes each line as it comes, because the writer is never closed; from here
		// every print() lands in Player.log.
		Console.SetError(new StreamWriter(log) { AutoFlush = true });
		// Scene.New is not called; the scene's lists start empty in a new process, so Level's
		// objects are the whole scene.
		Level level = new Level();
		Console.WriteLine("Level 2: " + string.Join(", ", Scene.objects.Select(g => g.name + " " + g.transform.position)));
		// Keyed by frame index, and an action runs just before its frame. Frame 135 starts at 4.50
		// s, and its left click lands at (655.36, 576) on the 1024 x 768 screen.
		Dictionary<int, (string, Action)> actions = new Dictionary<int, (string, Action)>
		{
			// Scene.Frame clears the key press and any click after OnGUI, so each is seen in one
			// frame only.
			[30] = ("a key; the player is shot", () => { Input.PressKey(); Health.shot = true; }),
			[45] = ("the car reaches the kidnap trigger", () => level.car.transform.position = level.kidnap.transform.position),
			[60] = ("the player, at half health, enters the health box", () => { Health.playerHealth = 50; level.player.transform.position = level.healthBox.transform.position; }),
			[75] = ("the player enters the exit", () => level.player.transform.position = level.exit.transform.position),
			[90] = ("the attack clip's sound event", () => level.soldier.gameObject.SendMessage("SoliderHitPlayer")),
			[105] = ("a foe reaches the player; controls stop", () => { Array.ForEach(level.controls, c => c.enabled = false); level.foe.transform.position = level.player.transform.position; }),
			[135] = ("click: left button", () => GUI.Click(0.64f * Screen.width, 0.75f * Screen.height)),
			[150] = ("click: right button", () => GUI.Click(0.88f * Screen.width, 0.75f * Screen.height)),
			[165] = ("a tank reaches the checkpoint", () => level.tank.transform.position = level.checkpoint.transform.position),
		};
		Dictionary<object, string> before = Snapshot();
		// 210 frames of 1/30 s give 7 s of game time while Time.timeScale stays 1; a script
		// lowering it slows Time.time, not this loop.
		for (int frame = 0; frame < 210; frame++)
		{
			string time = Time.time.ToString("F2") + " s: ";
			if (actions.TryGetValue(frame, out (string what, Action act) action)) { Console.WriteLine(time + "-- " + action.what); action.act(); }
			Scene.Frame(1 / 30f);
			Dictionary<object, string> after = Snapshot();
			// Keys are objects by reference, so a copy from Instantiate shows as made even when
			// its name is already present. An object removed from Scene.objects shows as
			// destroyed.
			string[] changes = before.Keys.Union(after.Keys).Select(key => !before.ContainsKey(key) ? $"made {key}: {after[key]}"
				: !after.ContainsKey(key) ? $"destroyed {key}" : before[key] != after[key] ? $"{key}: {after[key]}" : null).Where(c => c != null).ToArray();
			if (changes.Length > 0) Console.WriteLine(time + string.Join("; ", changes));
			before = after;
		}
		Console.WriteLine("The engine's log: " + log);
	}

	// What a person would see or hear of each object, and the state of the game.
	static Dictionary<object, string> Snapshot()
	{
		// Each sound played is added to the AudioSource's list, so every new sound changes the
		// object's line.
		Dictionary<object, string> state = Scene.objects.ToDictionary(g => (object)g, g => (g.activeInHierarchy ? "shown" : "hidden")
			+ (g.GetComponent<Animation>() ? " playing " + g.GetComponent<Animation>().playing : "")
			+ (g.GetComponent<AudioSource>() ? " sounds [" + string.Join(" ", g.GetComponent<AudioSource>().played) + "]" : "")
			+ (g.renderer ? " renderer " + g.renderer.enabled : "") + (g.GetComponent<Light>() ? " lit " + g.GetComponent<Light>().enabled : "")
			+ (g.GetComponent<FPSController>() ? " controls " + g.GetComponent<FPSController>().enabled : ""));
		// GUI.screen is replaced each frame, so this holds only the current frame's draws.
		state["screen"] = string.Join(" ", GUI.screen.Select(d => d.drawn + " " + d.rect));
		state["levels loaded"] = string.Join(" ", Application.loads) + ", Level1 " + PlayerPrefs.GetInt("Level1");
		state["ads shown"] = Advertisement.shown.ToString();
		state["flags"] = $"radar {CameraStatus.isReadarActive}, touch {CameraStatus.isScreenTouchr}, crosshair {CameraStatus.isCrosshair}, Escape_Bool {Escape.Escape_Bool}, isPause {Failed.isPause}";
		return state;
	}
}
