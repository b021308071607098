using System.Collections.Generic;
using UnityEngine;

public static class LocDB {

	static Dictionary<string, string> texts;

	public static string Get (string id) {
		if (texts == null) {
			texts = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("LocDB") as TextAsset;
			foreach (string line in asset.text.Split('\n')) {
				int split = line.IndexOf('=');
				if (split > 0) {
					texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
				}
			}
		}
		string text;
		return texts.TryGetValue(id, out text) ? text : id;
	}
}
