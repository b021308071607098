/*
 * Tweens the scene's "ShadowPlane" sprite between a player look and an enemy look on each
 * OnChangePlayer event, changing its alpha and shear over changeTime. Awake takes the enemy alpha
 * from the sprite's starting colour before applying the player settings.
 */
using UnityEngine;

using Holoville.HOTween;

public class ShadowAnimator : MonoBehaviour {

	public float playerShear;
	public float enemyShear;


	float playerAlpha;
	public int playerAlphaByte = 0x80;
	float enemyAlpha = 1.0f; 

	public float changeTime = 1.0f;
	public float xScale = 1.0f;
	exSprite shadow;

	void Awake(){
		// playerAlphaByte is on a 0 to 255 scale; 0x80 gives about 0.5.
		playerAlpha = (float)playerAlphaByte/0xFF;

		GameObject go = GameObject.Find("ShadowPlane");
		shadow = go.GetComponent<exSprite>();
				
		enemyAlpha = shadow.color.a;
		
		shadow.SetAlpha(playerAlpha);
		shadow.scale = new Vector2(xScale, 1);
		shadow.shear = new Vector2(playerShear, 0);

		LogicEvents.OnChangePlayer += this.OnChangePlayer;
	}

	void OnDestroy(){
		LogicEvents.OnChangePlayer -= this.OnChangePlayer;
	}

	void OnChangePlayer(bool is_player){
		if (shadow == null){
			return;
		}

		if (is_player){
			// The colour tween also sets RGB to white.
			HOTween.To(shadow, changeTime, "color", new Color(1, 1, 1, playerAlpha));
			HOTween.To(shadow, changeTime, "shear", new Vector2(playerShear, 0));
		} else {
			HOTween.To(shadow, changeTime, "color", new Color(1, 1, 1, enemyAlpha));
			HOTween.To(shadow, changeTime, "shear", new Vector2(enemyShear, 0));
		}
	}
}
