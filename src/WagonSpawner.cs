using UnityEngine;

public class WagonSpawner {

	TrainSpawnParams spawn_params;
	int count;

	public WagonSpawner (TrainSpawnParams spawn_params, int count) {
		this.spawn_params = spawn_params;
		this.count = count;
	}

	public void Spawn (Road road) {
		for (int i = 0; i < count; i++) {
			road.AddBall(Ball.Create((BALL_TYPE)Random.Range(0, spawn_params.colors_count)));
		}
	}
}
