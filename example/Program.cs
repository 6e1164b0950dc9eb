// The host's part, which Unity plays for the game: registers the scenes, loads Menu, runs the frames and takes the
// player's taps, drags and swipes from standard input, a command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Commands
{
	public static void Main(string[] args)
	{
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0)
		{
			UnityEngine.Random.seed = int.Parse(args[seed + 1]);
		}
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("can't do that: " + e.Message);
			}
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Host.Load("Menu");
		Host.Frame();
	}

	// Does what the player typed; `show` answers with the screen's texts.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
				Tap(rest);
				break;
			case "drag":
				string[] ends = rest.Split(new[] { ' ' }, 2);
				Drag(Spot(ends[0]), Spot(ends[1]));
				break;
			case "swipe":
				Vector3 area = Spot("SwipeArea");
				Drag(area + new Vector3(0, 150, 0), area - new Vector3(0, 150, 0));
				break;
			case "type":
				string[] field = rest.Split(new[] { ' ' }, 2);
				GameObject.Find(field[0]).GetComponent<tk2dUITextInput>().Text = field.Length > 1 ? field[1] : "";
				break;
			case "wait":
				Host.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "show":
				return Show();
			case "load":
				Host.Load(rest);
				Host.Frame();
				break;
			case "":
				break;
			default:
				return "unknown command: " + words[0] + "\n";
		}
		return "";
	}

	// Each text mesh on the screen, top to bottom, then what OnGUI drew.
	public static string Show()
	{
		var lines = new List<string>();
		var meshes = Host.Objects.Where(go => go.activeInHierarchy && go.GetComponent<tk2dTextMesh>() != null && go.GetComponent<tk2dTextMesh>().text != "" && OnScreen(go))
			.OrderByDescending(go => Math.Round(go.transform.position.y)).ThenBy(go => go.transform.position.x);
		foreach (GameObject go in meshes)
		{
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			lines.Add(go.name + ": " + mesh.text.Replace("\n", " ") + (mesh.color.a < 0.99f ? " (faded)" : ""));
		}
		lines.AddRange(Host.GuiLines);
		return string.Join("\n", lines) + "\n";
	}

	static bool OnScreen(GameObject go)
	{
		Vector3 p = go.transform.position, s = go.transform.lossyScale;
		return s.x != 0 && s.y != 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	// The spot on the screen where the object stands; of several with that name, the one on the screen.
	static Vector3 Spot(string name)
	{
		GameObject go = Host.Objects.Where(o => o.name == name && o.activeInHierarchy).OrderBy(o => OnScreen(o) ? 0 : 1).FirstOrDefault();
		if (go == null)
		{
			throw new ArgumentException("no object " + name + " on the screen");
		}
		return go.transform.position;
	}

	// A touch at the spot: the nearest collider there takes it, and a button's click is sent on release.
	static void Tap(string name)
	{
		if (Host.GuiLines.Contains("[" + name + "]"))
		{
			Host.TapGui(name);
			Host.Frame();
			return;
		}
		Vector3 spot = Spot(name);
		Input.SetTouch(spot, TouchPhase.Began);
		Host.Frame();
		Input.SetTouch(spot, TouchPhase.Ended);
		Host.Frame();
		Input.ClearTouches();
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(spot), out hit) && hit.collider.GetComponent<tk2dUIItem>() != null)
		{
			hit.collider.GetComponent<tk2dUIItem>().SimulateClick();
		}
		Host.Frame();
	}

	static void Drag(Vector3 from, Vector3 to)
	{
		Input.SetTouch(from, TouchPhase.Began);
		Host.Frame();
		for (int step = 1; step <= 10; step++)
		{
			Input.SetTouch(Vector3.Lerp(from, to, step / 10f), TouchPhase.Moved);
			Host.Frame();
		}
		Input.SetTouch(to, TouchPhase.Ended);
		Host.Frame();
		Input.ClearTouches();
		Host.Frame();
	}
}
