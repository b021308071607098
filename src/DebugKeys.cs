/*
 * Developer hotkeys polled each frame: toggling debug drawing, changing the global ball speed, a
 * help overlay, deleting a clicked ball, forcing a win, cycling the rocket's ball colour with the
 * mouse wheel and spawning trains per road. Train and duel keys are only checked when a
 * BallManager was found at Start or at the latest level load, as cached in
 * is_train_manager_presented.
 */
using UnityEngine;

public class DebugKeys : MonoBehaviour {
	
	public int random_count = 3;
	public float random_time_pause;

	public TextAsset helpText;

	bool show_help;
	
	void Start () {
		
		is_train_manager_presented = (FindObjectOfType(typeof(BallManager)) != null);


		// Only logs when more than one DebugKeys exists; every instance keeps running.
		DebugKeys[] debug_keys = FindObjectsOfType(typeof(DebugKeys)) as DebugKeys[];

		if (debug_keys.Length > 1) {
			Debug.LogError("Multyple Debug keys!", this.gameObject);
		}
	}

	/// <summary>
	/// Refreshed on each level load, because the cached flag would otherwise describe the previous
	/// scene.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		is_train_manager_presented = (FindObjectOfType(typeof(BallManager)) != null);
	}
	
	bool is_train_manager_presented = false;
		
	void Update () {

		CheckMouseWheel();

		if (Input.anyKey) {

			if (Input.GetKeyDown(KeyCode.D)){
				GamePrefs.instance.DRAW_DEBUG = !GamePrefs.instance.DRAW_DEBUG;
			}

			bool changed = false;
			// GetKey, not GetKeyDown, so holding the key changes the factor by 0.05 every frame;
			// 1.0 held for 4 frames of Comma gives 0.8.
			if (Input.GetKey(KeyCode.Comma)) {
				GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR -= 0.05f;
				changed = true;

			}

			if (Input.GetKey(KeyCode.Period)) {
				GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR += 0.05f;
				changed = true;
			}

			// Clamped at zero only; there is no upper limit.
			if (GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR < 0){
				GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR = 0;
			}
			if (changed){
				Debug.Log("DEBUG: Ball speed factor: " + GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR);
			}
		}

		if (Input.GetKeyDown(KeyCode.F1) || Input.GetKeyDown(KeyCode.Slash)){
			show_help = !show_help;
		}

		if (Input.GetMouseButtonDown(1) && Input.GetKey(KeyCode.LeftControl))
		{
			TryDeleteBall();
		}

		if (Input.GetKeyDown(KeyCode.P) && BaseLevel.base_instance != null)
		{
				BaseLevel.base_instance.ForceWin();
		}


		
		// Every key handled below needs the train manager.
		if (!is_train_manager_presented) {
			return;
		}
		
		
		// Alpha1 to Alpha9 map to roads 0 to 8, relying on those KeyCode values being consecutive.
		for (int i = 0; i < 9; i++) {
			KeyCode code = (KeyCode)((int)KeyCode.Alpha1 + i);
			if (Input.GetKeyDown(code)) {
				TrySpawnTrain(i);
			}
		}

		if (DuelComponent.instance != null && Input.GetKeyDown(KeyCode.O))
		{
			DuelComponent.instance.ForceLevelEnd(false);
		}

	} // fn Update

	void CheckMouseWheel()
	{
		if (!SingletonPrefab<RocketManager>.IsInstanced()){
			return; 
		}

		float wheel = Input.GetAxis("Mouse ScrollWheel");

		if (wheel == 0){
			return ;
		}

		int dir = wheel > 0 ? 1 : -1;

		// Left Control picks the rocket other than the one GetRocket(true) returns; Left Shift
		// targets the second ball slot instead of the first.
		Rocket rocket = SingletonPrefab<RocketManager>.instance.GetRocket(!Input.GetKey(KeyCode.LeftControl));

		int rocket_ball_index = Input.GetKey(KeyCode.LeftShift) ? 1: 0;

		if (rocket == null || rocket.GetBall(rocket_ball_index) == null){
			return;
		}

		BALL_TYPE new_type = rocket.GetBall(rocket_ball_index).type;

		// A ball that is not a common colour only changes on a wheel step larger than 0.1, and
		// then starts from COLOR1_BLUE before stepping.
		if (!Ball.IsCommonColor(new_type)){
			if (Mathf.Abs(wheel) <= 0.1f){ // only fast wheel prolling
				Debug.Log("Color not common, try faster! :-)");
				return;
			}
			new_type = BALL_TYPE.COLOR1_BLUE;
		}

		// Cycles through enum values 0 to 6 with wrap-around: 6 plus 1 becomes 0, and 0 minus 1
		// becomes 6.
		int c = (int)new_type;
		c += dir;
		if (c >= 7)
			c = 0;
		if (c < 0)
			c = 6;

		new_type = (BALL_TYPE)c;

		if (rocket_ball_index == 0)
		{
			rocket.SetFirstBall(Ball.Create(new_type));
		}
		else
		{
			rocket.SetSecondBall(Ball.Create(new_type));
		}
	}

	void TryDeleteBall()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// The Raycast result is not checked; hit.collider stays null when nothing on the
		// trajectory-ball layer lies within 100 units.
		Physics.Raycast(ray, out hit, 100, Layer.MASK_TRAJECTORY_BALLS);

		if (hit.collider != null)
		{
			Ball ball = hit.collider.GetComponent<Ball>();
			if (ball && LogicEvents.OnBallClick != null)
			{
				// Deletion goes through the same OnBallClick handlers as a normal click, and does
				// nothing if no handler is subscribed.
				LogicEvents.OnBallClick(ball);
			}
		}


	}

	/// <summary>
	/// Puts a new bonus ball of the given type in the first slot of Rocket.current, and returns
	/// quietly when there is no current rocket.
	/// </summary>
	void ReplaceCurrentBallWithBonus(BONUS_TYPE type){
		if (Rocket.current == null) {
			return ;
		}

		Debug.Log("Spawn bonus: " + type.ToString());

		Ball new_ball = Bonus.Create(type, BALL_TYPE.NONE);
		Rocket.current.SetFirstBall(new_ball);
	}

	void OnGUI(){
		if (!show_help || helpText == null) {
			return;
		}

		GUI.depth = -10000;

		// The help text is drawn twice, black and then white one pixel left and two up, to give a
		// drop shadow that reads on any background.
		Rect r = new Rect(20,20, Screen.width, Screen.height);
		
		GUI.color = Color.black;
		GUI.Label(r, helpText.text);
		r.x -= 1;
		r.y -= 2;
		GUI.color = Color.white;
		GUI.Label(r, helpText.text);
		
	}

	void TrySpawnTrain(int road) {
		SpawnManager spawnManager = TrainManager.instance.spawn_manager;

		if (spawnManager == null) {
			return ;
		}
		
		// Road indices beyond the road count are ignored, so their number keys do nothing.
		if (road < 0 || road >= TrainManager.instance.roads.Count) {
			return ;
		}

		// A default TrainSpawnParams is created each time, with random_count balls and the
		// random_time_pause pause passed on to the spawner.
		TrainSpawnParams spawnParams = ScriptableObject.CreateInstance<TrainSpawnParams>();		
		WagonSpawner wagonSpawner = new WagonSpawner(spawnParams, random_count);		
		spawnManager.AddSpawner(road, wagonSpawner, random_time_pause);
		Debug.Log(string.Format("Spawned BallTrain {0} balls, {1} pause", random_count, random_time_pause));
	}
}
