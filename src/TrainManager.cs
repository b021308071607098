using System.Collections.Generic;
using UnityEngine;

public class TrainManager : BallManager {

	public static TrainManager instance;

	public List<Road> roads = new List<Road>();
	public SpawnManager spawn_manager;

	protected override void Awake () {
		base.Awake();
		instance = this;
		spawn_manager = new SpawnManager();
	}

	void Update () {
		spawn_manager.Update(GameManager.dt);
	}

	public static bool GetNearBallPos (bool is_forward, Ball ball, ref Vector3 pos, ref Quaternion rot) {
		Road road = ball.cached_transform.parent.GetComponent<Road>();
		int index = road.balls.IndexOf(ball);
		int near = is_forward ? index - 1 : index + 1;
		if (near < 0 || near >= road.balls.Count) {
			return false;
		}
		road.GetBallPoint((index + near) * 0.5f, out pos, out rot);
		return true;
	}
}
