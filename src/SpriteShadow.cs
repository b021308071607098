/*
 * Fades the sprite's alpha as it moves along z: max_alpha at its starting depth or above, falling
 * linearly to zero at fade_len below it.
 */
using UnityEngine;

[RequireComponent(typeof(exSprite))]
public class SpriteShadow : MonoBehaviour {

	public float fade_len = 1.0f;

	float ref_z;
	float low_z;
	exSprite sprite;

	public float max_alpha = 1.0f;

	float last_scale = 1.0f;

	void Start () {
		sprite = GetComponent<exSprite>();
		ref_z = transform.position.z;
		low_z = ref_z - fade_len;

		sprite.SetAlpha(max_alpha);
	}

	void Update(){
		if (sprite == null){
			return;
		}
		Vector3 pos = transform.position;

		// With fade_len 1 and a start z of 5, low_z is 4; at z 4.25, k is 0.25 and the alpha is
		// 0.25 times max_alpha.
		float k = (pos.z - low_z)/fade_len;
		if (k < 0){
			k = 0;
		}
		if (k > 1){
			k = 1;
		}

		// SetAlpha is only called when k has changed.
		if (k == last_scale){
			return;
		}

		last_scale = k;
		sprite.SetAlpha(k * max_alpha);
	}
}
