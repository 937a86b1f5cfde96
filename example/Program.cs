// The example's start: the game at a scene (default Splash), typed commands one a line, and what a player would see change.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();
	static string scene;

	public static void Main(string[] args)
	{
		Game.Load(args.Length > 0 ? args[0] : "Splash");
		PrintChanges();
		for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
		{
			if (line.Trim() == "")
				continue;
			try
			{
				if (line.StartsWith("show "))
					Console.WriteLine(Show(Game.Find(line.Substring(5).Trim())));
				else
					Game.Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			PrintChanges();
		}
	}

	/// <summary>
	/// A shown object's text and colours; null while hidden.
	/// </summary>
	static string State(GameObject g)
	{
		if (!g.activeInHierarchy)
			return null;
		Text text = g.GetComponent<Text>();
		Graphic graphic = g.GetComponent<Graphic>();
		Renderer body = g.GetComponent<Renderer>();
		return (text ? " \"" + text.text + "\"" : "") + (graphic ? " colour " + graphic.color : "") + (body ? " paint " + body.material.color : "");
	}

	static string Show(GameObject g) => g == null ? "no such object" :
		$"{g.name}: position {g.transform.position} rotation {g.transform.eulerAngles} scale {g.transform.localScale}{State(g) ?? " hidden"}";

	/// <summary>
	/// New objects on one line (with their texts), then each object shown, hidden, retexted or recoloured.
	/// </summary>
	static void PrintChanges()
	{
		bool sameScene = scene == SceneManager.GetActiveScene().name;
		scene = SceneManager.GetActiveScene().name;
		List<string> added = new List<string>();
		foreach (GameObject g in SceneManager.objects)
		{
			string now = State(g);
			if (!seen.TryGetValue(g, out string before))
			{
				if (now != null)
					added.Add(g.name + (g.GetComponent<Text>() && g.GetComponent<Text>().text != "" ? " \"" + g.GetComponent<Text>().text + "\"" : ""));
			}
			else if (now != before)
				Console.WriteLine(now == null ? "- " + g.name : (before == null ? "+ " : "  ") + g.name + now);
		}
		if (added.Count > 0)
			Console.WriteLine("+ " + string.Join(", ", added));
		foreach (GameObject g in seen.Keys.Where(g => !g && sameScene && seen[g] != null))
			Console.WriteLine("- " + g.name);
		seen = SceneManager.objects.ToDictionary(g => g, State);
	}
}
