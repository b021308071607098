using UnityEngine;

public class RotateRocket : Rocket {

	/// <summary>
	/// Turns about z alone so that the up axis, along which RocketPointer casts, points at the
	/// mouse.
	/// </summary>
	protected override void UpdateTransform(){
		Vector3 dir = mouse_world_point - cached_transform.position;
		cached_transform.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(-dir.x, dir.y) * Mathf.Rad2Deg);
	}


}
