using UnityEngine;

public class BaseLevel : MonoBehaviour {

	public static BaseLevel base_instance;

	public bool is_ended;
	public bool is_win;

	void Awake () {
		base_instance = this;
	}

	public void ForceWin () {
		EndLevel(true);
	}

	public void EndLevel (bool is_win) {
		is_ended = true;
		this.is_win = is_win;
		Debug.Log(is_win ? "Level won" : "Level lost");
	}
}
