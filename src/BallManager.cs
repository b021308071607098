using UnityEngine;

public class BallManager : MonoBehaviour {

	protected virtual void Awake () {
		LogicEvents.OnBallClick += DeleteBall;
	}

	void OnDestroy () {
		LogicEvents.OnBallClick -= DeleteBall;
	}

	void DeleteBall (Ball ball) {
		SFXManager.CreateBallDestroySFX(ball);
		ball.cached_transform.parent.GetComponent<Road>().RemoveBall(ball);
		BallsPool.FreeBall(ball);
	}
}
