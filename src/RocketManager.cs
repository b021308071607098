using System.Collections.Generic;
using UnityEngine;

public class RocketManager : MonoBehaviour {

	List<Rocket> rockets = new List<Rocket>();

	public void AddRocket (Rocket rocket) {
		rockets.Add(rocket);
	}

	public Rocket GetRocket (bool is_player) {
		return rockets.Find(r => r.is_player == is_player);
	}
}
