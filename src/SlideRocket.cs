/*
 * A Rocket that follows the mouse along x between its start position and slideDistance to the
 * right. Init stores the left end in pnt1 and starts the rocket at the middle; ball checks use the
 * same range, widened on both sides by ADD_ROCKET_X_EXPAND.
 */
using UnityEngine;

public class SlideRocket : Rocket {

	[HideInInspector]
	public Vector3 pnt1;

	public float slideDistance = 10;



	protected override void Init(){
		base.Init();

		pnt1 = transform.position;
		
		transform.position += Vector3.right * slideDistance * 0.5f;

		min_x = pnt1.x;
		max_x = min_x + slideDistance;
	}

	float min_x, max_x;
	
	protected bool IsInXRange(float x){
		return x >= pnt1.x && x <= pnt1.x + slideDistance;
	}

	public bool IsBallReached(Ball ball){
		
		if (!ball){
			return false;
		}
		
		return IsInXRange(ball.cached_transform.position.x);
	}

	protected override void UpdateTransform(){
		
		float old_pos = transform.position.x;
		
		float mouse_offset = mouse_world_point.x - pnt1.x;
		// With pnt1.x 2, slideDistance 10 and the mouse at x 15, the offset 13 clamps to 10 and
		// the rocket moves to x 12.
		float slide_offset = Mathf.Clamp(mouse_offset, 0, slideDistance);
		
		transform.position = pnt1 + new Vector3(slide_offset, 0,0); 
		
		// OnMove is told whether x actually changed this frame.
		OnMove(old_pos != transform.position.x);
	}



	public bool IsBallInXRange(float x){
		
		return (x >= min_x - GamePrefs.instance.ADD_ROCKET_X_EXPAND) && (x <= max_x + GamePrefs.instance.ADD_ROCKET_X_EXPAND);
	}
	
	public bool CheckBallCollision(Vector3 offset, Ball ball, bool is_player){
		
		if (is_player){
			// For the player the offset's y is mirrored, matching the downward cast below.
			offset.y *= -1;
		}
		
		Vector3 pnt = offset + ball.cached_transform.position;
		
		if (!IsBallInXRange(pnt.x)){
			return false;
		}
		
		float radius = Ball.RADIUS*GamePrefs.instance.CAST_SPHERE_RADIUS_FACTOR;		

		
		// Fails if any trajectory ball other than the given one lies in the swept path; hitting
		// only that ball, or nothing, passes.
		RaycastHit[] hits = Physics.SphereCastAll(pnt, radius, is_player? Vector3.down : Vector3.up, 100, Layer.MASK_TRAJECTORY_BALLS);

		foreach(RaycastHit hit in hits) {
			
			if (hit.collider.gameObject != ball.gameObject) {
				return false;
			}
		}


		return true;
	}
}
