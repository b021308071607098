using System.Collections.Generic;
using UnityEngine;

public class ComicsShower : MonoBehaviour {

	public GUISkin skin;
	public float fadeTime = 1;

	public GUIStyle textStyle;

	List<ComicsShot> shots = new List<ComicsShot>();
	int current;
	float time;

	public void UpdateData () {
		shots.Clear();
		for (int i = 0; i < transform.childCount; i++) {
			ComicsShot shot = transform.GetChild(i).GetComponent<ComicsShot>();
			if (shot != null) {
				shots.Add(shot);
			}
		}
		textStyle = skin.label;
	}

	void Update () {
		time += Time.deltaTime;
		if (Input.GetMouseButtonDown(0)) {
			current++;
			time = 0;
		}
	}

	void OnGUI () {
		if (current < shots.Count) {
			shots[current].Draw(Mathf.Clamp01(time / fadeTime), Mathf.Clamp01(time / fadeTime - 1));
		}
	}

	public void DrawStandartText (string text) {
		GUI.Label(new Rect(112, 600, 800, 140), text, textStyle);
	}

	public static void DrawFullscreenTexture (Texture2D texture) {
		GUI.DrawTexture(new Rect(0, 0, 1024, 768), texture);
	}
}
