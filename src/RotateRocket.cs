using UnityEngine;

public class RotateRocket : Rocket {

	/// <summary>
	/// LookAt aims the forward axis at the mouse. Only the z angle is kept, so the launcher turns
	/// in the screen plane.
	/// </summary>
	protected override void UpdateTransform(){
		cached_transform.LookAt(mouse_world_point);
		cached_transform.localEulerAngles = new Vector3(0, 0, cached_transform.localEulerAngles.z);
	}


}
