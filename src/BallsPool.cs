using System.Collections.Generic;
using UnityEngine;

public static class BallsPool {

	static List<Ball> free_balls = new List<Ball>();

	public static void FreeBall (Ball ball) {
		ball.gameObject.SetActive(false);
		ball.transform.parent = null;
		ball.gameObject.layer = 0;
		free_balls.Add(ball);
	}

	public static Ball GetBall () {
		free_balls.RemoveAll(b => b == null);
		if (free_balls.Count == 0) {
			return Utils.InstantiateResource("Balls/Ball").GetComponent<Ball>();
		}
		Ball ball = free_balls[0];
		free_balls.RemoveAt(0);
		ball.gameObject.SetActive(true);
		return ball;
	}
}
