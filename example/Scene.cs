using UnityEngine;

public static class Scene {

	public static void Build (bool rotate) {
		Make("Main Camera", null, new Vector3(0, 0, -10)).AddComponent<Camera>().orthographicSize = 5;
		GameObject fx = Resources.Load("FX/Destroy_BallColor") as GameObject;
		Make("GameManager").AddComponent<GameManager>().ballDestroyFXs = new GameObject[] { fx, fx, fx, fx, fx, fx, fx };

		GameObject level = Make("Level");
		level.AddComponent<BaseLevel>();
		level.AddComponent<DuelComponent>();
		level.AddComponent<DrawLevelRange>();
		level.AddComponent<DebugKeys>().helpText = Resources.Load("DebugHelp") as TextAsset;

		TrainManager trains = Make("TrainManager").AddComponent<TrainManager>();
		trains.roads.Add(MakeRoad("Road1", trains, new Vector3(-6, 2, 0), new Vector3(6, 2, 0)));
		trains.roads.Add(MakeRoad("Road2", trains, new Vector3(6, -1, 0), new Vector3(-6, -1, 0)));
		Make("Tunnel", null, new Vector3(-4.5f, 2, 0)).AddComponent<SphereCollider>().gameObject.AddComponent<UnCollide>();

		GameObject player = Make("PlayerRocket", null, new Vector3(-5, -4, 0));
		if (rotate) {
			player.AddComponent<RotateRocket>();
		} else {
			player.AddComponent<SlideRocket>();
		}
		player.AddComponent<RocketPointer>().showMarker = true;
		SlideRocket enemy = Make("EnemyRocket", null, new Vector3(-5, 4, 0)).AddComponent<SlideRocket>();
		enemy.transform.rotation = Quaternion.Euler(0, 0, 180);
		enemy.is_player = false;
		enemy.is_active = false;

		Make("ShadowPlane").AddComponent<exSprite>();
		Make("Shadow").AddComponent<ShadowAnimator>();
		Make("Plane").AddComponent<exSprite>().gameObject.AddComponent<SpriteShadow>();
		GameObject quad = Make("Quad");
		Vector3 normal = Vector3.forward * -1;
		quad.AddComponent<MeshFilter>().sharedMesh = new Mesh {
			vertices = new Vector3[] { Vector3.zero, Vector3.right, Vector3.up, new Vector3(1, 1, 0) },
			normals = new Vector3[] { normal, normal, normal, normal }
		};
		quad.AddComponent<MeshNormalsDrawer>();

		ComicsShower comics = Make("Comics").AddComponent<ComicsShower>();
		comics.skin = ScriptableObject.CreateInstance<GUISkin>();
		ComicsShot shot = Make("Shot1", comics).AddComponent<ComicsShot>();
		shot.picture = new Texture2D(320, 240);
		shot.textLocID = "COMICS_1";
		shot = Make("Shot2", comics).AddComponent<ComicsShot>();
		shot.overrideBackground = new Texture2D(1024, 768);
		shot.useStandartRect = false;
		shot.rectText = new Rect(100, 100, 400, 100);
		shot.textLocID = "COMICS_2";
	}

	static GameObject Make (string name, Component parent = null, Vector3 pos = default(Vector3)) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		go.transform.position = pos;
		return go;
	}

	static Road MakeRoad (string name, Component parent, Vector3 from, Vector3 to) {
		Road road = Make(name, parent).AddComponent<Road>();
		Make("Start", road, from);
		Make("End", road, to);
		return road;
	}
}
