using UnityEngine;

public static class Utils {

	public static GameObject InstantiateResource (string path) {
		return InstantiateResource(path, Vector3.zero);
	}

	public static GameObject InstantiateResource (string path, Vector3 pos) {
		Object resource = Resources.Load(path);
		if (resource == null) {
			Debug.LogWarning("No resource: " + path);
			return null;
		}
		return Object.Instantiate(resource, pos, Quaternion.identity) as GameObject;
	}

	public static T SafeAt<T> (this T[] array, int index) {
		return index >= 0 && index < array.Length ? array[index] : default(T);
	}
}
