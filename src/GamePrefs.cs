using UnityEngine;

public class GamePrefs {

	public static readonly GamePrefs instance = new GamePrefs();

	public bool DRAW_DEBUG;
	public float GLOBAL_BALL_SPEED_FACTOR = 1;
	public float LEVEL_TOP_OFFSET = 4;
	public float LEVEL_BOTTOM_OFFSET = 4;
	public float LAST_BALL_FLASH_PERIOD = 0.25f;
	public float ADD_ROCKET_X_EXPAND = 0.5f;
	public float CAST_SPHERE_RADIUS_FACTOR = 0.9f;

	public Color[] BALL_COLORS = {
		new Color(0, 0, 1, 1),
		new Color(0, 1, 0, 1),
		new Color(1, 0, 0, 1),
		new Color(1, 1, 0, 1),
		new Color(0.5f, 0, 0.5f, 1),
		new Color(1, 0.5f, 0, 1),
		new Color(0, 1, 1, 1)
	};
}
