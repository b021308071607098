// Stand-in for the Unity engine's assets; Resources.Load reads the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class TextAsset : Object {
	public string text;
}

public class Mesh : Object {
	public Vector3[] vertices, normals;
}

public class MeshFilter : Component {
	public Mesh sharedMesh;
}

public class Renderer : Component {
	public bool enabled = true;
}

public class ParticleAnimator : Component {
	Color[] colors = Enumerable.Repeat(Color.white, 5).ToArray();
	public Color[] colorAnimation { get => (Color[])colors.Clone(); set => colors = (Color[])value.Clone(); }
}

public static class Resources {
	static Dictionary<string, Object> loaded = new();

	public static Object Load(string path) {
		if (loaded.TryGetValue(path, out Object asset)) return asset;
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
		if (File.Exists(file + ".txt")) asset = new TextAsset { text = File.ReadAllText(file + ".txt") };
		else if (File.Exists(file + ".prefab")) asset = Prefab(File.ReadAllLines(file + ".prefab"));
		return loaded[path] = asset;
	}

	static GameObject Prefab(string[] lines) {
		var path = new List<Transform>();
		foreach (string line in lines) {
			int depth = line.Length - line.TrimStart().Length;
			string[] parts = line.Split(':');
			var go = new GameObject(parts[0].Trim(), false);
			if (depth > 0) go.transform.parent = path[depth - 1];
			path = path.Take(depth).Append(go.transform).ToList();
			foreach (string type in parts.Skip(1).SelectMany(p => p.Split(',')).Select(t => t.Trim())) {
				go.AddComponent(Type.GetType(type + ", Assembly-CSharp") ?? Type.GetType("UnityEngine." + type));
			}
		}
		return path[0].gameObject;
	}
}

public class ExecuteInEditMode : Attribute {}

public class HideInInspector : Attribute {}

public class RequireComponent : Attribute {
	public RequireComponent(Type type) {}
}
