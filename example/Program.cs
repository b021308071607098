using System;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		Host.Load(() => Scene.Build(args.Contains("rotate")));
		int printed = 0;
		for (string line = ""; line != null; line = Console.ReadLine()) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			for (; printed < Host.log.Count; printed++) {
				Console.WriteLine(Host.log[printed]);
			}
		}
	}

	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case null: return;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
			case "key": Input.down.Add(Enum.Parse<KeyCode>(words[1])); break;
			case "hold": Input.held.Add(Enum.Parse<KeyCode>(words[1])); break;
			case "release": Input.held.Remove(Enum.Parse<KeyCode>(words[1])); break;
			case "click": Input.clicks.Add(int.Parse(words[1])); break;
			case "wheel": Input.wheel = float.Parse(words[1]); break;
			case "wait":
				for (int i = 0; i < int.Parse(words[1]); i++) {
					Host.Frame();
				}
				return;
			case "move":
				GameObject go = GameObject.Find(words[1]) ?? throw new ArgumentException("unknown object " + words[1]);
				go.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				return;
			case "gui": Host.DrawGUI(); return;
			case "gizmos": Host.DrawGizmos(); return;
			case "show":
				foreach (GameObject g in Host.objects.Where(g => g.activeInHierarchy)) {
					string path = g.name;
					for (Transform t = g.transform.parent; t != null; t = t.parent) {
						path = t.gameObject.name + "/" + path;
					}
					Console.WriteLine($"{path} {g.transform.position} {g.transform.rotation.eulerAngles.z:0.#}");
				}
				return;
			default: throw new ArgumentException("unknown command " + words[0]);
		}
		Host.Frame();
	}
}
