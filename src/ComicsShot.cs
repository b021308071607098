/*
 * Draws one page of a comic inside a parent ComicsShower, which supplies the GUI skin, text style
 * and standard text drawing. Start finds that parent, and UpdateData pulls the skin and localized
 * text from it. Draw takes separate picture and text alphas and layers an optional full-screen
 * background, the picture, an editor-only debug box and the text, all under the shared
 * aspect-keeping GUI matrix.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ComicsShot: MonoBehaviour
{
		public Rect rectText = new Rect(0,0,300,300);
		public bool useStandartRect = true;
		
		public Texture picture;
		public Vector2 posPicture;
		
		public Texture2D overrideBackground;

		public string textLocID = string.Empty;

		public bool debugShowRect = false;

		ComicsShower parent;
		GUISkin skin;
		string text = string.Empty;

		void Start()
		{
			//ищем родителя
			parent = transform.parent ? transform.parent.GetComponent<ComicsShower>() : null;
			UpdateData();
		}

		public void UpdateData()
		{
				// Without a ComicsShower parent, skin and text keep their defaults and Draw shows
				// only a warning label.
				if (parent == null)
			return;

				parent.UpdateData();
				skin = parent.skin;
				text = LocDB.Get(textLocID);
		}
	
		public void Draw(float pic_alpha, float text_alpha)
		{
				if (parent == null)
		{
					GUI.color = Color.white;
					GUI.skin = null;
					GUILayout.Label("ComicsShot must be child in ComicsShower GameObject");
			return;
		}
		
				GUI.skin = skin;
		
				GUI.matrix = AspectKeeper.guiMatrix;
		
				GUI.color = new Color(1, 1, 1, pic_alpha);
		
		// The background fades with the text alpha, not the picture alpha.
		if (overrideBackground)
		{
			GUI.color = new Color(1, 1, 1, text_alpha);
						ComicsShower.DrawFullscreenTexture(overrideBackground);
		}

		if (picture != null)
		{
			GUI.color = new Color(1, 1, 1, pic_alpha);
						// The picture is drawn at its native pixel size at posPicture, in GUI
						// space scaled by the matrix.
						GUI.DrawTexture(new Rect(posPicture.x, posPicture.y, picture.width, picture.height), picture);
		}

		if (!Application.isPlaying && debugShowRect){
			GUI.color = new Color(1, 1, 1, 0.1f);
			GUI.Box(rectText, GUIContent.none);
			GUI.color = Color.white;
		}

				GUI.color = new Color(1, 1, 1, text_alpha);

				if (useStandartRect)
		{
						parent.DrawStandartText(text);
		}
		else
		{
						GUI.Label(rectText, text, parent.textStyle);
		}
    }
}
