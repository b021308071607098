/*
 * Draws yellow gizmo lines from x -10 to 10 at LEVEL_TOP_OFFSET and at minus LEVEL_BOTTOM_OFFSET
 * to mark the level's vertical bounds, unless disbaleDraw is set.
 */
using UnityEngine;

public class DrawLevelRange : MonoBehaviour {
	public bool disbaleDraw;
	void OnDrawGizmos(){

		if (disbaleDraw) {
			return;
		}

		Vector3 a = new Vector3(-10, GamePrefs.instance.LEVEL_TOP_OFFSET, 0);
		Vector3 b = new Vector3(10, GamePrefs.instance.LEVEL_TOP_OFFSET, 0);
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(a, b);

		a.y = - GamePrefs.instance.LEVEL_BOTTOM_OFFSET;
		b.y = - GamePrefs.instance.LEVEL_BOTTOM_OFFSET;
		Gizmos.DrawLine(a, b);

	}
}
