using System.Collections.Generic;
using UnityEngine;

public class Road : MonoBehaviour {

	public List<Ball> balls = new List<Ball>();

	List<Vector3> points = new List<Vector3>();

	void Awake () {
		for (int i = 0; i < transform.childCount; i++) {
			points.Add(transform.GetChild(i).position);
		}
	}

	public void AddBall (Ball ball) {
		balls.Add(ball);
		ball.cached_transform.parent = transform;
		ball.gameObject.layer = Layer.INDEX_TRAJECTORY_BALLS;
		UpdateBalls();
	}

	public void RemoveBall (Ball ball) {
		balls.Remove(ball);
		UpdateBalls();
	}

	void UpdateBalls () {
		for (int i = 0; i < balls.Count; i++) {
			Vector3 pos;
			Quaternion rot;
			GetBallPoint(i, out pos, out rot);
			balls[i].cached_transform.position = pos;
			balls[i].cached_transform.rotation = rot;
		}
	}

	public void GetBallPoint (float index, out Vector3 pos, out Quaternion rot) {
		float distance = (balls.Count - 1 - index) * 2 * Ball.RADIUS;
		Vector3 from = points[0], to = points[0];
		for (int i = 1; i < points.Count; i++) {
			from = points[i - 1];
			to = points[i];
			float length = (to - from).magnitude;
			if (distance <= length || i == points.Count - 1) {
				distance = Mathf.Min(distance, length);
				break;
			}
			distance -= length;
		}
		Vector3 dir = (to - from).normalized;
		pos = from + dir * distance;
		rot = Quaternion.Euler(0, 0, Mathf.Atan2(-dir.y, -dir.x) * Mathf.Rad2Deg);
	}
}
