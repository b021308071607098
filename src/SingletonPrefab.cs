using UnityEngine;

public class SingletonPrefab<T> where T : MonoBehaviour {

	static T cached_instance;

	public static T instance {
		get {
			if (cached_instance == null) {
				cached_instance = Utils.InstantiateResource(typeof(T).Name).GetComponent<T>();
			}
			return cached_instance;
		}
	}

	public static bool IsInstanced () {
		return cached_instance != null;
	}
}
