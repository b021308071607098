using UnityEngine;

public class DuelComponent : MonoBehaviour {

	public static DuelComponent instance;

	void Awake () {
		instance = this;
	}

	public void ForceLevelEnd (bool is_player_win) {
		BaseLevel.base_instance.EndLevel(is_player_win);
	}
}
