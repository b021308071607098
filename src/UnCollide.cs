/*
 * Makes its collider a trigger on the trajectory-ball layer and sets ignore_ball_collision on
 * balls while they are inside it.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))] 
public class UnCollide : MonoBehaviour {
		
	void Awake () {
		GetComponent<Collider>().isTrigger = true;
		gameObject.layer = Layer.INDEX_TRAJECTORY_BALLS;
	}
	
	void OnTriggerEnter(Collider c){		
		// Expects every collider that enters to carry a Ball component.
		c.gameObject.GetComponent<Ball>().ignore_ball_collision = true;
	}

	void OnTriggerExit(Collider c){
		c.gameObject.GetComponent<Ball>().ignore_ball_collision = false;
	}
}
