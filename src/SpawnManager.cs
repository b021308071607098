using System.Collections.Generic;

public class SpawnManager {

	class Spawn {
		public int road;
		public WagonSpawner spawner;
		public float pause;
	}

	List<Spawn> spawns = new List<Spawn>();

	public void AddSpawner (int road, WagonSpawner spawner, float pause) {
		spawns.Add(new Spawn { road = road, spawner = spawner, pause = pause });
	}

	public void Update (float dt) {
		foreach (Spawn spawn in spawns.ToArray()) {
			spawn.pause -= dt;
			if (spawn.pause <= 0) {
				spawns.Remove(spawn);
				spawn.spawner.Spawn(TrainManager.instance.roads[spawn.road]);
			}
		}
	}
}
