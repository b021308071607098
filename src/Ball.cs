using UnityEngine;

public enum BALL_TYPE {
	COLOR1_BLUE,
	COLOR2_GREEN,
	COLOR3_RED,
	COLOR4_YELLOW,
	COLOR5_PURPLE,
	COLOR6_ORANGE,
	COLOR7_CYAN,
	NONE
}

public enum BONUS_TYPE {
	BOMB,
	MAGNET
}

public class Ball : MonoBehaviour {

	public const float RADIUS = 0.5f;

	public BALL_TYPE type;
	public bool ignore_ball_collision;
	public bool is_bonus;
	public BONUS_TYPE bonus_type;

	public Transform cached_transform, node_cached_transform, mesh_cached_transform;

	void Awake () {
		cached_transform = transform;
		node_cached_transform = transform;
		mesh_cached_transform = transform.FindChild("Mesh");
	}

	public static Ball Create (BALL_TYPE type) {
		Ball ball = BallsPool.GetBall();
		ball.type = type;
		ball.is_bonus = false;
		return ball;
	}

	public static bool IsCommonColor (BALL_TYPE type) {
		return type < BALL_TYPE.NONE;
	}

	public static bool IsForwardSide (Vector3 pos, Vector3 axis, Transform node) {
		return Vector3.Dot(pos - node.position, node.TransformDirection(axis)) < 0;
	}

	public bool IsBonus () {
		return is_bonus;
	}

	public bool IsColor () {
		return !is_bonus;
	}

	public BONUS_TYPE GetBonusType () {
		return bonus_type;
	}

	public GameObject CreatePointerFx () {
		return IsBonus() ? Utils.InstantiateResource("FX/Pointer_" + bonus_type) : null;
	}
}
