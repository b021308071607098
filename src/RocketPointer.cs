/*
 * Shows an aiming cursor for the Rocket on the same GameObject. While the rocket is active and
 * ready to fire, a sphere cast along the rocket's up axis finds where a shot would land, and the
 * cursor is placed there, pushed out one ball radius along the surface normal. When OnBallChanged
 * fires, small copies of the current and next ball are rebuilt under the cursor's two parts. An
 * optional insert marker shows where the shot would join a train, and the next-ball copy can blink
 * to flag the last ball.
 */
using UnityEngine;

public class RocketPointer : MonoBehaviour {

	enum PART_TYPE
	{
		FIRST,
		SECOND
	}

	/// <summary>
	/// Needs a Rocket component and a PointerLocator resource with an InsertMarker child; pointer
	/// and insertMarker are only valid after this runs.
	/// </summary>
	void Awake(){
		rocket = GetComponent<Rocket>();
		rocket.OnBallChanged += this.UpdatePointer;

		CreateCursor();

		insertMarker = pointer.transform.FindChild("InsertMarker").gameObject;
		if (!showMarker){
			insertMarker.SetActive(false);
		}
		else {
			// The marker's own z offset is kept so UpdateInsertMarker can hold it at that depth in
			// front of the ball.
			marker_depth = insertMarker.transform.localPosition.z;
		}
	}

	void OnDestroy() {
		rocket.OnBallChanged -= this.UpdatePointer;
	}

	public bool showMarker;
	GameObject insertMarker;
	float marker_depth;

	float radius;
	Rocket rocket;

	GameObject pointer;
	Vector3 hit_point;
	Vector3 hit_normal;
	Ball hit_ball;
	bool is_pointer_visible;

	bool flashVisible;
	bool flashEnabled;
	float flashTimer;
	/// <summary>
	/// Turning flashing off makes UpdateFlashLastBall show the next-ball copy again at once.
	/// </summary>
	public void SetLastBall(bool flag)
	{
		flashEnabled = flag;
		UpdateFlashLastBall();
	}


	Ball first_ball, second_ball;
	Transform pointerpart_first, pointerpart_second;

	void CreateCursor(){
		
		pointer = Utils.InstantiateResource("RocketPointer/PointerLocator");
		pointer.transform.parent = rocket.transform;
		pointer.transform.localPosition = Vector3.zero;
		pointer.transform.localRotation = Quaternion.identity;
		pointerpart_first = pointer.transform.FindChild("PrimaryPart");
		pointerpart_second = pointer.transform.FindChild("SecondaryPart");

		SetPointerVisibility(false);
	}

	Transform GetPointerPartTransform(PART_TYPE type)
	{
		return type == PART_TYPE.FIRST ? pointerpart_first : pointerpart_second; 
	}

	void Update(){

		if (rocket.is_active && rocket.IsReadyFire()){
			if (GetHitPoint()){
				SetPointerVisibility(true);
				if (flashEnabled)
				{
					UpdateFlash(GameManager.dt);
				}

			} else {
				SetPointerVisibility(false);
			}
		} else {
			SetPointerVisibility(false);
		}
	}

	void UpdateFlash(float dt)
	{
		flashTimer += dt;
		float period = GamePrefs.instance.LAST_BALL_FLASH_PERIOD;
		// Visibility toggles once per period, and the leftover time is carried over; with a period
		// of 0.5 and a timer of 0.52, 0.02 remains.
		if (flashTimer > period)
		{
			flashTimer -= period;
			flashVisible = !flashVisible;
			UpdateFlashLastBall();
		}
	}

	void UpdateFlashLastBall()
	{
		if (second_ball != null)
		{
			second_ball.mesh_cached_transform.renderer.enabled = !flashEnabled || flashVisible;
		}
	}

	void SetPointerVisibility(bool flag){
		if (flag){					
			if (!pointer.gameObject.activeSelf) {
				pointer.SetActive(true);
			}
			// radius starts at 0 and is only set here, so GetHitPoint casts with radius 0 until
			// the pointer has been shown once.
			if (radius == 0){
				radius = Ball.RADIUS;
			}
			pointer.transform.position = hit_point + hit_normal*radius;

			bool is_forward = false;
			// Obstacle hits have no Ball, so is_forward stays false and UpdateInsertMarker hides
			// the marker.
			if (hit_ball){
				is_forward = Ball.IsForwardSide(pointer.transform.position, Vector3.right, hit_ball.node_cached_transform);
			}		

			UpdateInsertMarker(is_forward);

		} else {
			if (pointer.gameObject.activeSelf) {
				pointer.SetActive(false);
			}
		}
		is_pointer_visible = flag;
	}

	void UpdateInsertMarker(bool is_forward){
		if (showMarker && hit_ball){
			insertMarker.SetActive(true);
			
			Vector3 pos = Vector3.zero;
			Quaternion rot = Quaternion.identity;
			
			// When TrainManager gives no neighbour position, the marker sits one radius along the
			// hit ball's node right axis, on the negative side when the shot lands on the forward
			// side.
			if (!TrainManager.GetNearBallPos(is_forward, hit_ball, ref pos, ref rot)){
				pos = hit_ball.cached_transform.position + hit_ball.node_cached_transform.right * (is_forward ? -radius : radius);
				rot = hit_ball.node_cached_transform.rotation;
			}
			
			insertMarker.transform.position = pos + Vector3.forward * marker_depth;
			insertMarker.transform.rotation = rot;
		} else {
			insertMarker.SetActive(false);
		}
	}

	bool IsPointerVisibile()
	{
		return is_pointer_visible;
	}

	bool GetHitPoint(){
		
		Ray ray = new Ray(rocket.activeBallTransform.position, rocket.transform.up);
		RaycastHit hit;
		if (Physics.SphereCast(ray, radius, out hit, 100f, Layer.MASK_TRAJECTORY_BALLS | Layer.MASK_OBSTACLES )){

			hit_point = hit.point;
			hit_normal = hit.normal;
			hit_ball = hit.collider.GetComponent<Ball>();

			return true;
		}

		hit_ball = null;
		return false;
	}

	void OnDrawGizmos(){
		if (!Application.isPlaying || !GamePrefs.instance.DRAW_DEBUG){
			return;
		}
		if (rocket == null){
			return;
		}
		if (pointer.gameObject.activeSelf){
			Debug.DrawLine(rocket.activeBallTransform.position, hit_point);
			
			Gizmos.color = Color.yellow;
			Gizmos.DrawWireSphere(pointer.transform.position, radius);
		}
	}

	public void UpdatePointer(Ball cur_ball, Ball next_ball){

		// Rebuilding is skipped only when the rocket is inactive and the pointer is hidden.
		if (!rocket.is_active && !IsPointerVisibile())
		{
			return ;
		}
		
		// Old copies go back to the pool before new ones are made, so each part holds at most one
		// copy.
		DestroyAttachedPointerBall(PART_TYPE.FIRST);
		DestroyAttachedPointerBall(PART_TYPE.SECOND);

		first_ball = CreatePointerBall(cur_ball, PART_TYPE.FIRST);
		second_ball = CreatePointerBall(next_ball, PART_TYPE.SECOND);

		UpdateFlashLastBall();

		if (first_ball != null)
		{
			UpdateFirstCustomPointer(first_ball);
		}
	}

	void DestroyAttachedPointerBall(PART_TYPE type)
	{
		Ball ball = type == PART_TYPE.FIRST ? first_ball : second_ball;

		if (ball)
		{
			ball.mesh_cached_transform.renderer.enabled = true; // фиксим мигалку

			BallsPool.FreeBall(ball);
		}

		if (type == PART_TYPE.FIRST){
			first_ball = null;
		}
		else {
			second_ball = null;
		}
	}

	Ball CreatePointerBall(Ball from_ball, PART_TYPE type)
	{
		if (from_ball == null){
			return null;
		}
		Ball ball = from_ball.IsBonus() 
				? Bonus.Create(from_ball.GetBonusType(), from_ball.type)
				: Ball.Create(from_ball.type);
		
		Transform part_pnt = GetPointerPartTransform(type);
		
		ball.transform.parent = part_pnt;
		ball.transform.localPosition = Vector3.zero;
		ball.transform.localRotation = Quaternion.identity;
		ball.transform.localScale = Vector3.one;
		
		// The copy takes its part's active state, so a hidden part stays hidden.
		ball.gameObject.SetActive(part_pnt.gameObject.activeSelf);

		return ball;
	}

	void UpdateFirstCustomPointer(Ball ball)
	{
		// Only the current ball can add an extra pointer effect, attached under the primary part.
		GameObject pointer_fx = ball.CreatePointerFx();

		if (pointer_fx != null){
			pointer_fx.transform.parent = pointerpart_first;
			pointer_fx.transform.localPosition = Vector3.zero;
			pointer_fx.transform.localRotation = Quaternion.identity;
		}
	}
		

}
