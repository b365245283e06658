/*
 * Drives the scene from standard input, one command a line, until the input ends or quit. Blank
 * lines and lines starting with # are skipped; errors are printed and the loop goes on. After each
 * command it reports a level change and camera shakes not yet printed. Scene.Quit runs before
 * using disposes the scene.
 */
using System;
using System.Globalization;
using System.Linq;
using AC;
using UnityEngine;

/// <summary>
/// The start: builds the one scene and drives it from commands typed one a line (README lists them).
/// </summary>
public static class Program
{
	public static void Main()
	{
		using var scene = new GameScene();
		Console.WriteLine("high scores: stand-in at " + scene.scores.Url);
		// Runs one frame first, so every script's Start has run before the first command.
		scene.Wait(0);
		// Null matches the level Scene.Clear leaves, so nothing prints until a level is loaded.
		string level = null;
		int shakes = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Only spaces separate words, and a run of spaces counts as one.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit")
				break;
			try
			{
				Run(scene, words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			if (Application.loadedLevelName != level)
				Console.WriteLine("level loaded: " + (level = Application.loadedLevelName));
			for (; shakes < scene.camera.shakes.Count; shakes++)
				Console.WriteLine("camera shakes: " + scene.camera.shakes[shakes]);
		}
		Scene.Quit();
		Console.WriteLine("quit");
	}

	static void Run(GameScene scene, string[] w)
	{
		switch (w[0])
		{
			case "wait":
				scene.Wait(Number(w[1]));
				return;
			case "key":
				// Input.EndFrame clears the press at the end of the one frame run here, so the
				// press lasts exactly that frame; cursor axes work the same way.
				Input.PressKey();
				scene.Wait(0);
				return;
			case "cursor":
				Input.SetAxis("CursorHorizontal", Number(w[1]));
				Input.SetAxis("CursorVertical", Number(w[2]));
				scene.Wait(0);
				return;
			case "language":
				Options.optionsData.language = int.Parse(w[1]);
				return;
			case "subtitles":
				Options.optionsData.showSubtitles = w[1] == "on";
				return;
			case "global":
				// The words after the id form the value. true or false in any case sets a boolean,
				// integer text sets an integer, and anything else sets a string. So "global 13 a
				// b" stores "a b", while "global 13 5" stores the integer 5.
				string value = string.Join(" ", w.Skip(2));
				if (bool.TryParse(value, out bool b))
					GlobalVariables.SetBooleanValue(int.Parse(w[1]), b);
				else if (int.TryParse(value, out int i))
					GlobalVariables.SetIntegerValue(int.Parse(w[1]), i);
				else
					GlobalVariables.SetStringValue(int.Parse(w[1]), value);
				return;
			case "pause":
				// Any word other than on turns the menu off.
				if (w[1] == "on")
					scene.pauseMenu.TurnOn(false);
				else
					scene.pauseMenu.TurnOff(false);
				return;
			case "move":
				var t = Find(scene, w[1]).transform;
				// Sets the world position and keeps z.
				t.position = new Vector3(Number(w[2]), Number(w[3]), t.position.z);
				return;
			case "show":
				Show(scene, Find(scene, w[1]));
				return;
		}
		// Any other first word names an object and the second a method. A third word that parses
		// as an int is sent as an int, otherwise as a string; Call then converts it to the
		// method's parameter type.
		var target = Find(scene, w[0]);
		if (w.Length < 3)
			target.SendMessage(w[1]);
		else if (int.TryParse(w[2], out int n))
			target.SendMessage(w[1], n);
		else
			target.SendMessage(w[1], w[2]);
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Find(GameScene scene, string name) =>
		scene.objects.TryGetValue(name, out var g) ? g : throw new ArgumentException("no object " + name + " in the scene");

	/// <summary>What a player would see and hear of the object and its children.</summary>
	static void Show(GameScene scene, GameObject root)
	{
		// Visits the root first, then goes depth first, including inactive objects.
		foreach (var t in root.transform.GetComponentsInChildren<Transform>(true))
		{
			var g = t.gameObject;
			var parts = new System.Collections.Generic.List<string> { g.activeInHierarchy ? "at " + t.position : "inactive" };
			if (g.GetComponent<Renderer>() is Renderer r)
				parts.Add((r.enabled ? "shown" : "hidden") + (r.sortingOrder != 0 ? ", order " + r.sortingOrder : ""));
			if (g.GetComponent<Animator>() is Animator a && a.state != null)
				parts.Add("animation " + a.state + (a.speed != 1 ? ", speed " + a.speed : ""));
			if (g.GetComponent<TextMesh>() is TextMesh m)
				parts.Add($"text \"{m.text}\" in #{(int)Math.Round(m.color.r * 255):X2}{(int)Math.Round(m.color.g * 255):X2}{(int)Math.Round(m.color.b * 255):X2}");
			if (g.GetComponent<Light>() is Light l)
				parts.Add((l.enabled ? "on" : "off") + ", intensity " + l.intensity.ToString("0.##", CultureInfo.InvariantCulture));
			if (g.GetComponent<AudioSource>() is AudioSource s)
				parts.Add("sound " + (s.isPlaying ? "playing" : "stopped") + ", volume " + s.volume
					+ (s.played.Count > 0 ? ", played " + string.Join(", ", s.played.Select(c => c.name)) : ""));
			Console.WriteLine("  " + g.name + ": " + string.Join("; ", parts));
		}
		// Newlines are written as \n so each page stays on one line.
		if (root.GetComponent<JournalScript>())
			foreach (MenuJournal page in scene.journalMenu.elements)
				Console.WriteLine("  journal page " + page.ID + ": \"" + page.pages[0].text.Replace("\n", "\\n") + "\"");
	}
}
