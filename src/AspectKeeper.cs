using UnityEngine;

public static class AspectKeeper {

	public static Matrix4x4 guiMatrix {
		get {
			float scale = Mathf.Min(Screen.width / 1024f, Screen.height / 768f);
			return Matrix4x4.Scale(new Vector3(scale, scale, 1));
		}
	}
}
