/*
 * Creates particle effects for destroyed balls and for bonuses. Colour balls use a per-type prefab
 * from GameManager.ballDestroyFXs, while other balls load an "FX/Destroy_" resource named after
 * their bonus type, and magnet bonuses get none. Effects for common colours are tinted with the
 * matching GamePrefs.BALL_COLORS entry.
 */
using UnityEngine;

public class SFXManager {

	static public GameObject CreateBallDestroySFX(Ball ball)
	{
		if (ball.IsColor()){
			GameObject go = CreateColorBallDestroySFX(ball);
			if (go != null){
				// Parented to the ball's parent, so the effect moves with whatever carried the
				// ball rather than with the ball itself.
				go.transform.parent = ball.cached_transform.parent;
			}
			return go;
		}

		string fx_name = "FX/Destroy_";
		if (ball.IsColor()){
			fx_name += "BallColor";
		} else {
			if (ball.GetBonusType() == BONUS_TYPE.MAGNET){
				return null;
			}
			fx_name += ball.GetBonusType().ToString();
		}

		
		GameObject fx = Utils.InstantiateResource(fx_name, ball.cached_transform.position);

		if (ball.IsColor()){
			UpdateColor(fx, ball.type);		
		}

		fx.transform.parent = ball.cached_transform.parent;
		
		return fx;
	}

	protected static GameObject CreateColorBallDestroySFX(Ball ball)
	{
		// Indexed by the ball type's integer value; a null prefab means no effect is created.
		GameObject sfx_prefab = GameManager.instance.ballDestroyFXs.SafeAt((int)ball.type);

		if (sfx_prefab != null){
			return Object.Instantiate(sfx_prefab, ball.cached_transform.position, Quaternion.identity) as GameObject;
		}

		return null;
	}

	static public GameObject CreateBonusSFX(BONUS_TYPE bonus_type, Ball bonus_ball)
	{
		if (bonus_ball){
			// The effect is attached to the ball's mesh so it follows the ball; a warning is
			// logged when the ball is null or the resource fails to load.
			string fx_name = "FX/FX_Bonus_" + bonus_type.ToString();
			GameObject go = Utils.InstantiateResource(fx_name);

			if (go){
				go.transform.parent = bonus_ball.mesh_cached_transform;
				go.transform.localPosition = Vector3.zero;
				UpdateColor(go, bonus_ball.type);
				return go;
			}
		}

		Debug.LogWarning("Not created FX for bonus: " + bonus_type.ToString());
		return null;
	}

	static void UpdateColor(GameObject fx, BALL_TYPE type){
		if (!Ball.IsCommonColor(type)){
			return;
		}
		Color col = GamePrefs.instance.BALL_COLORS[(int)type];

		SetParticleColor(fx, col);
	}

	/// <summary>
	/// Each keyframe keeps its own alpha and only its RGB is replaced, so the fade curve keeps its
	/// shape.
	/// </summary>
	protected static void SetParticleColor(GameObject fx, Color color)
	{
		ParticleAnimator part = fx.GetComponent<ParticleAnimator>();
		Color[] anim = part.colorAnimation;

		for (int i = 0; i < anim.Length; i++){
			color.a = anim[i].a;
			anim[i] = color;
		}
		part.colorAnimation = anim;
	}

	static public GameObject SpawnFX(string fx_name, Vector3 pos)
	{
		return Utils.InstantiateResource("FX/" + fx_name, pos);
	}


}
