// Stand-in for the Unity engine's input and output; GUI, Gizmos and Debug write to Host.log.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode { D, O, P, Comma, Period, Slash, F1, LeftControl, LeftShift, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

public static class Input {
	public static readonly HashSet<KeyCode> held = new(), down = new();
	public static readonly HashSet<int> clicks = new();
	public static float wheel;
	public static Vector3 mousePosition;
	public static bool anyKey => held.Count + down.Count > 0;
	public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	public static bool GetMouseButtonDown(int button) => clicks.Contains(button);
	public static float GetAxis(string axis) => axis == "Mouse ScrollWheel" ? wheel : 0;

	internal static void Clear() {
		down.Clear();
		clicks.Clear();
		wheel = 0;
	}
}

public static class Screen {
	public static int width => 1024;
	public static int height => 768;
}

public static class Time {
	public static float deltaTime;
}

public static class Application {
	public static bool isPlaying = true;
}

public static class GUI {
	public static Color color = Color.white;
	public static GUISkin skin;
	public static Matrix4x4 matrix = Matrix4x4.identity;
	public static int depth;
	public static void Label(Rect position, string text, GUIStyle style = null) => Host.log.Add($"Label {position} \"{text}\" {color}");
	public static void Box(Rect position, GUIContent content) => Host.log.Add($"Box {position} {color}");
	public static void DrawTexture(Rect position, Texture image) => Host.log.Add($"DrawTexture {position} {color}");
}

public static class GUILayout {
	public static void Label(string text) => Host.log.Add($"Label \"{text}\" {GUI.color}");
}

public class GUISkin : ScriptableObject {
	public GUIStyle label = new();
}

public class GUIStyle {}

public class GUIContent {
	public static GUIContent none = new();
}

public static class Gizmos {
	public static Color color = Color.white;
	public static void DrawLine(Vector3 from, Vector3 to) => Host.log.Add($"Gizmos.DrawLine {from} {to} {color}");
	public static void DrawRay(Vector3 from, Vector3 direction) => Host.log.Add($"Gizmos.DrawRay {from} {direction} {color}");
	public static void DrawWireSphere(Vector3 center, float radius) => Host.log.Add($"Gizmos.DrawWireSphere {center} {radius} {color}");
}

public static class Debug {
	public static void Log(object message) => Host.log.Add("Log: " + message);
	public static void LogWarning(object message) => Host.log.Add("Warning: " + message);
	public static void LogError(object message, Object context = null) => Host.log.Add("Error: " + message);
	public static void DrawLine(Vector3 start, Vector3 end) => Host.log.Add($"Debug.DrawLine {start} {end}");
}
