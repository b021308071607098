// Replacement for ex2D's sprite; nothing is drawn.
using UnityEngine;

public class exSprite : MonoBehaviour {
	public Color color = Color.white;
	public Vector2 scale = new Vector2(1, 1);
	public Vector2 shear;

	public void SetAlpha(float alpha) {
		color.a = alpha;
	}
}
