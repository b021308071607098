using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public static float dt {
		get { return Time.deltaTime; }
	}

	public GameObject[] ballDestroyFXs;

	void Awake () {
		instance = this;
	}
}
