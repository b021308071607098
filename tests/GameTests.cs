/*
 * Runs the game headless through xUnit: each test builds a fresh scene with Host.Load and
 * Scene.Build, then drives it with text commands passed to Program.Run. Do captures console output
 * for those commands and appends every Host.log entry added since the previous call, so each
 * assertion sees only what its own commands produced. Tests then check that text, positions
 * printed by "show" and "gizmos", or the state of rockets, roads and balls. Host, the console
 * writer and the game's singletons are static and shared, so parallel test runs are switched off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Count of Host.log entries already returned; Do returns only the entries after this index.
	/// </summary>
	int seen;

	/// <summary>
	/// xUnit creates a new instance for every test, so each test starts from a freshly loaded scene
	/// with rotate off.
	/// </summary>
	public GameTests () {
		Load(false);
	}

	/// <summary>
	/// rotate is passed straight to Scene.Build; only RotateRocketTurnsToMouse reloads with true.
	/// The "wait 1" here goes through Do, so log lines from loading are counted in seen and never
	/// reach a test's output.
	/// </summary>
	void Load (bool rotate) {
		Host.Load(() => Scene.Build(rotate));
		Do("wait 1");
	}

	/// <summary>
	/// The console is pointed at a new writer on each call, so earlier output is dropped. Log lines
	/// come after the console text, joined by newlines: with seen at 3 and five entries in the log,
	/// entries 3 and 4 are appended.
	/// </summary>
	string Do (params string[] commands) {
		var output = new StringWriter();
		Console.SetOut(output);
		Array.ForEach(commands, Program.Run);
		output.Write(string.Join("\n", Host.log.Skip(seen)));
		seen = Host.log.Count;
		return output.ToString();
	}

	static Road Road (int i) => TrainManager.instance.roads[i];
	/// <summary>
	/// true picks the player's rocket and false the other one.
	/// </summary>
	static Rocket Player (bool player = true) => SingletonPrefab<RocketManager>.instance.GetRocket(player);
	static BALL_TYPE Type (int ball, bool player = true) => Player(player).GetBall(ball).type;
	/// <summary>
	/// Looks up a part under the pointer object that is cloned onto the player's rocket.
	/// </summary>
	static Transform Pointer (string part) => Player().transform.FindChild("PointerLocator(Clone)").FindChild(part);
	static GameObject Find (string name) => GameObject.Find(name);

	[Fact]
	public void ComicsShowsShotsAndErrors () {
		EndsWith("DrawTexture 0,0,320,240 1,1,1,1\nLabel 112,600,800,140 \"The trains are coming.\" 1,1,1,0.5\nDrawTexture 0,0,1024,768 1,1,1,0\nLabel 100,100,400,100 \"Hold the line!\" 1,1,1,0",
			Do("wait 89", "gui", "click 0", "gui", "click 0", "gui"));
		// A ComicsShot whose object has no ComicsShower parent should draw an error label instead
		// of a shot, and an unknown LocDB id comes back as itself.
		new GameObject("Lone").AddComponent<ComicsShot>().Draw(1, 1);
		Equal("Label \"ComicsShot must be child in ComicsShower GameObject\" 1,1,1,1", Do());
		Equal("NO_ID", LocDB.Get("NO_ID"));
	}

	[Fact]
	public void DTogglesDrawDebugOfPointer () {
		Contains("Debug.DrawLine -5,-4,0 -5,1.5,0\nGizmos.DrawWireSphere -5,1,0 0.5", Do("key Alpha1", "mouse 128 384", "key D", "gizmos"));
		DoesNotContain("Debug", Do("key D", "gizmos"));
	}

	[Fact]
	public void CommaAndPeriodChangeBallSpeed () {
		// The factor starts at 1, so one Period press gives 1.05; holding Comma for 30 waits is
		// expected to bring it down to 0.
		Equal("Log: DEBUG: Ball speed factor: 1.05", Do("key Period"));
		EndsWith("factor: 0", Do("hold Comma", "wait 30", "release Comma"));
		// GamePrefs.instance is static, so the factor is set back to 1 here for the tests that run
		// after this one.
		GamePrefs.instance.GLOBAL_BALL_SPEED_FACTOR = 1;
	}

	[Fact]
	public void F1AndSlashToggleHelp () {
		Contains("Label 19,18,1024,768 \"D draw debug", Do("key F1", "gui"));
		DoesNotContain("draw debug", Do("key Slash", "gui"));
	}

	[Fact]
	public void CtrlRightClickDeletesBall () {
		// Ctrl held during a right-click should destroy the ball under the cursor, leaving its
		// destroy effect behind and no loose Ball at the scene root.
		string shown = Do("key Alpha1", "hold LeftControl", "mouse 128 537.6", "click 1", "release LeftControl", "show");
		Contains("Road1/Destroy_BallColor(Clone) -5,2,0", shown);
		DoesNotContain("Road1/Ball(Clone) -4,2,0", shown);
		DoesNotContain("\nBall(Clone)", shown);
	}

	[Fact]
	public void PWinsLevel () {
		Contains("Log: Level won", Do("key P"));
	}

	[Fact]
	public void NumberKeysSpawnOnTheirRoad () {
		Equal("Log: Spawned BallTrain 3 balls, 0 pause", Do("key Alpha2", "key Alpha3"));
		Contains("Road2/Ball(Clone) 4,-1,0 0", Do("show"));
	}

	[Fact]
	public void OEndsDuel () {
		Contains("Log: Level lost", Do("key O"));
	}

	[Fact]
	public void WheelCyclesBallColour () {
		Player().SetFirstBall(Ball.Create(BALL_TYPE.COLOR7_CYAN));
		Player().SetSecondBall(Ball.Create(BALL_TYPE.COLOR1_BLUE));
		Player(false).SetFirstBall(Ball.Create(BALL_TYPE.COLOR1_BLUE));
		// Taken together, these wheel moves should swap the player's first and second balls and
		// turn the other rocket's blue first ball green.
		Do("wheel 1", "hold LeftShift", "wheel -1", "release LeftShift", "hold LeftControl", "wheel 1", "release LeftControl");
		Equal(new[] { BALL_TYPE.COLOR1_BLUE, BALL_TYPE.COLOR7_CYAN, BALL_TYPE.COLOR2_GREEN }, new[] { Type(0), Type(1), Type(0, false) });
		// A bomb whose type is NONE has no colour to cycle from: a wheel step of 0.1 logs a
		// message, and a further 0.2 step leaves a green ball.
		Player().SetFirstBall(Bonus.Create(BONUS_TYPE.BOMB, BALL_TYPE.NONE));
		Equal("Log: Color not common, try faster! :-)", Do("wheel 0.1"));
		Do("wheel 0.2");
		Equal(BALL_TYPE.COLOR2_GREEN, Type(0));
	}

	[Fact]
	public void SecondDebugKeysLogsError () {
		// A second DebugKeys in the scene should log an error on the next frame.
		new GameObject("Extra").AddComponent<DebugKeys>();
		Contains("Error: Multyple Debug keys!", Do("wait 1"));
	}

	[Fact]
	public void LevelRangeGizmo () {
		// The yellow colour in the expected text is Color.yellow as printed by the stub.
		Contains("Gizmos.DrawLine -10,4,0 10,4,0 1,0.92,0.016,1\nGizmos.DrawLine -10,-4,0 10,-4,0", Do("gizmos"));
	}

	[Fact]
	public void MeshNormalsGizmo () {
		// The stub's z rotation maps (x, y) to (-y, x) at 90°. The expected ray start 2,1,0 is
		// therefore the Quad's new position 2,0,0 plus an offset that was (1,0,0) before the turn,
		// if unscaled. The normal 0,0,-1 is unchanged by a z rotation.
		Find("Quad").transform.rotation = Quaternion.Euler(0, 0, 90);
		Contains("Gizmos.DrawRay 2,1,0 0,0,-1", Do("move Quad 2 0 0", "gizmos"));
		Find("Quad").GetComponent<MeshNormalsDrawer>().enabled = false;
		DoesNotContain("DrawRay", Do("gizmos"));
	}

	[Fact]
	public void PointerAtHitHiddenOtherwise () {
		Contains("PointerLocator(Clone) -5,1,0", Do("key Alpha1", "mouse 128 384", "show"));
		DoesNotContain("PointerLocator", Do("mouse 742 384", "show"));
		// The pointer must also stay hidden while the rocket is inactive and while it has no first
		// ball.
		Player().is_active = false;
		DoesNotContain("PointerLocator", Do("mouse 128 384", "show"));
		Player().is_active = true;
		Player().SetFirstBall(null);
		DoesNotContain("PointerLocator", Do("wait 1", "show"));
	}

	[Fact]
	public void PreviewsFollowBalls () {
		// The secondary preview shows the type of ball 1, while ball 1 itself stays inactive.
		Equal(Type(1), Pointer("SecondaryPart").GetChild(0).GetComponent<Ball>().type);
		False(Player().GetBall(1).gameObject.activeSelf);
		Player().SetFirstBall(Bonus.Create(BONUS_TYPE.BOMB, BALL_TYPE.NONE));
		True(Pointer("PrimaryPart").GetChild(0).GetComponent<Ball>().IsBonus());
		NotNull(Pointer("PrimaryPart").FindChild("Pointer_BOMB(Clone)"));
	}

	[Fact]
	public void InsertMarkerBetweenBallsOrAtEdge () {
		Find("Level").GetComponent<DebugKeys>().random_count = 2;
		Contains("InsertMarker 5.5,-1,0", Do("key Alpha2", "mouse 896 384", "show"));
		Contains("InsertMarker 4.5,-1,0", Do("mouse 872.96 384", "show"));
		// Layer 9 passes the cast mask only as bit 1 << 9 = 512. This sphere, with the default 0.5
		// radius, placed at 4.7,-2.5, should block the aim so that no marker is shown.
		new GameObject("Wall") { layer = 9 }.AddComponent<SphereCollider>();
		DoesNotContain("InsertMarker", Do("move Wall 4.7 -2.5 0", "wait 1", "show"));
		Vector3 pos = Vector3.zero;
		Quaternion rot = Quaternion.identity;
		True(TrainManager.GetNearBallPos(false, Road(1).balls[0], ref pos, ref rot));
	}

	[Fact]
	public void LastBallBlinks () {
		Do("key Alpha1", "mouse 128 384");
		Renderer next = Pointer("SecondaryPart").GetChild(0).FindChild("Mesh").renderer;
		// The next-ball preview mesh should be hidden at once and visible again after 16 waits.
		Player().GetComponent<RocketPointer>().SetLastBall(true);
		False(next.enabled);
		Do("wait 16");
		True(next.enabled);
	}

	[Fact]
	public void RotateRocketTurnsToMouse () {
		Load(true);
		// eulerAngles folds the angle into 0..360, so -45 becomes (-45 % 360 + 360) % 360 = 315.
		Contains("PlayerRocket -5,-4,0 315", Do("mouse 512 460.8", "show"));
	}

	[Fact]
	public void SlideRocketSlidesInRange () {
		var rocket = (SlideRocket)Player();
		// A mouse far to the right should leave the rocket at x = 5, the edge of its range.
		Contains("PlayerRocket 5,-4,0", Do("mouse 1000 384", "show"));
		Find("Level").GetComponent<DebugKeys>().random_count = 11;
		Do("key Alpha1", "key Alpha2");
		// The reach limit lies between x 5.5 and 5.6, and it falls between ball 9 and ball 10 of
		// the eleven-ball train.
		True(rocket.IsBallReached(Road(1).balls[9]) && rocket.IsBallInXRange(5.5f));
		False(rocket.IsBallReached(Road(1).balls[10]) || rocket.IsBallInXRange(5.6f));
		True(rocket.CheckBallCollision(Vector3.up * 3, Road(1).balls[8], true));
		False(rocket.CheckBallCollision(Vector3.zero, Road(1).balls[8], false));
	}

	[Fact]
	public void BallDestroyFx () {
		Do("key Alpha1");
		Ball ball = Road(0).balls[0];
		// A plain colour ball, a bomb and a magnet should give the BallColor effect, the BOMB
		// effect and no effect at all, in that order.
		Equal("Destroy_BallColor(Clone)", SFXManager.CreateBallDestroySFX(ball).name);
		ball.is_bonus = true;
		Equal("Destroy_BOMB(Clone)", SFXManager.CreateBallDestroySFX(ball).name);
		ball.bonus_type = BONUS_TYPE.MAGNET;
		Null(SFXManager.CreateBallDestroySFX(ball));
	}

	[Fact]
	public void BonusFxOnBallTinted () {
		Ball ball = Bonus.Create(BONUS_TYPE.BOMB, BALL_TYPE.COLOR3_RED);
		GameObject fx = SFXManager.CreateBonusSFX(BONUS_TYPE.BOMB, ball);
		Equal(ball.mesh_cached_transform, fx.transform.parent);
		// The bonus effect should hang under the ball's mesh, with its fifth colour key tinted to
		// the red ball's 1,0,0,1.
		Equal("1,0,0,1", fx.GetComponent<ParticleAnimator>().colorAnimation[4].ToString());
	}

	[Fact]
	public void SpawnFx () {
		Equal("1,2,0", SFXManager.SpawnFX("Destroy_BOMB", new Vector3(1, 2, 0)).transform.position.ToString());
	}

	[Fact]
	public void ShadowTweensOnChangePlayer () {
		exSprite shadow = Find("ShadowPlane").GetComponent<exSprite>();
		// An enemy shear of 0.4 and 30 waits are expected to land the tween halfway.
		Find("Shadow").GetComponent<ShadowAnimator>().enemyShear = 0.4f;
		LogicEvents.OnChangePlayer(false);
		Do("wait 30");
		Equal(0.2f, shadow.shear.x, 3);
		// Halfway between 1 and 128/255 ≈ 0.502 is about 0.751, compared to three decimal places.
		Equal((1 + 128 / 255f) / 2, shadow.color.a, 3);
	}

	[Fact]
	public void SpriteShadowFadesWithZ () {
		exSprite sprite = Find("Plane").GetComponent<exSprite>();
		// The expected alpha is 0.5 at z = -0.5 and 0 at z = -2.
		Do("move Plane 0 0 -0.5", "wait 1");
		Equal(0.5f, sprite.color.a);
		Do("move Plane 0 0 -2", "wait 1");
		Equal(0, sprite.color.a);
	}

	[Fact]
	public void UnCollideFlagsBallsInside () {
		Do("key Alpha1");
		// After one spawn, the first two balls are expected inside the Tunnel and flagged; moving
		// the Tunnel to 9,9 should clear every flag.
		Equal(new[] { true, true, false }, Road(0).balls.Select(b => b.ignore_ball_collision));
		Do("move Tunnel 9 9 0", "wait 1");
		DoesNotContain(Road(0).balls, b => b.ignore_ball_collision);
	}
}
