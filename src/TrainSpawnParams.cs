using UnityEngine;

public class TrainSpawnParams : ScriptableObject {

	public int colors_count = 7;
}
