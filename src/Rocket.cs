using UnityEngine;

public abstract class Rocket : MonoBehaviour {

	public static Rocket current;

	public bool is_player = true;
	public bool is_active = true;
	public bool is_moving;
	public Transform activeBallTransform;

	public event System.Action<Ball, Ball> OnBallChanged;

	protected Transform cached_transform;
	protected Vector3 mouse_world_point;

	Ball[] balls = new Ball[2];

	void Start () {
		Init();
	}

	protected virtual void Init () {
		cached_transform = transform;
		if (activeBallTransform == null) {
			activeBallTransform = cached_transform;
		}
		SingletonPrefab<RocketManager>.instance.AddRocket(this);
		if (is_active) {
			current = this;
		}
		SetFirstBall(Ball.Create((BALL_TYPE)Random.Range(0, 7)));
		SetSecondBall(Ball.Create((BALL_TYPE)Random.Range(0, 7)));
	}

	void Update () {
		if (!is_active) {
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		mouse_world_point = ray.origin + ray.direction * (cached_transform.position.z - ray.origin.z);
		UpdateTransform();
	}

	protected abstract void UpdateTransform ();

	protected void OnMove (bool is_moving) {
		this.is_moving = is_moving;
	}

	public Ball GetBall (int index) {
		return balls[index];
	}

	public void SetFirstBall (Ball ball) {
		SetBall(0, ball);
	}

	public void SetSecondBall (Ball ball) {
		SetBall(1, ball);
	}

	void SetBall (int index, Ball ball) {
		if (balls[index] != null) {
			BallsPool.FreeBall(balls[index]);
		}
		balls[index] = ball;
		if (ball != null) {
			ball.transform.parent = activeBallTransform;
			ball.transform.localPosition = Vector3.zero;
			ball.transform.localRotation = Quaternion.identity;
			ball.gameObject.SetActive(index == 0);
		}
		if (OnBallChanged != null) {
			OnBallChanged(balls[0], balls[1]);
		}
	}

	public bool IsReadyFire () {
		return balls[0] != null;
	}
}
