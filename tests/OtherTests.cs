/*
 * Tests the smaller scripts one at a time, each on a scene built by hand that holds only the
 * objects the script reads, plus one case on the full level "01" scene. Helpers build the level
 * select with its fields wired and a deer with an Animation and a two-point BezierMover. Two
 * assertion helpers define a moving deer (a clip playing, the mover enabled at a given speed) and
 * an idle one (Idle playing, the mover off). Frames come from SceneTest.Play, so Awake, Start and
 * Update run in Host.Frame's order.
 */
using admob;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

/// <summary>
/// The level select, the animals, the gun on show, the sniper kit and the water, each on the few
/// objects its script uses.
/// </summary>
public class OtherTests : SceneTest
{
	static Levels LevelSelect ()
	{
		Levels levels = new GameObject ("Levels").AddComponent<Levels> ();
		LevelScene.Wire (levels);
		return levels;
	}

	[Fact]
	public void EachLockOpensOnceThePreviousLevelIsDone ()
	{
		Levels levels = LevelSelect ();
		// Marks levels 01, 03 … 19 as done, so only the even locks 2 to 20 must open. For example,
		// Level01 done opens Lock2, while Lock3 stays shut.
		for (int n = 2; n <= 20; n += 2)
			PlayerPrefs.SetInt ("Level" + (n - 1).ToString ("00"), 1);
		Play (0.5f, 1);
		for (int n = 2; n <= 20; n++)
			Assert.True (((GameObject)Field (levels, "Lock" + n)).active == (n % 2 == 1), "Lock" + n);
	}

	[Fact]
	public void EachLevelButtonLoadsItsLevel ()
	{
		Levels levels = LevelSelect ();
		for (int n = 1; n <= 20; n++) {
			ShowBanner ("LevelLarge");
			// Each method from Level01 to Level20 is called by name and must store its number,
			// load index 21 and take down the LevelLarge banner shown just before.
			typeof (Levels).GetMethod ("Level" + n.ToString ("00")).Invoke (levels, null);
			Assert.Equal (n, Levels.LevelToLoad);
			Assert.Equal (21, Application.loadedLevel);
			Assert.Empty (Admob.Instance ().banners);
		}
	}

	[Fact]
	public void EscapeOnTheLevelSelectAsksToQuit ()
	{
		Levels levels = LevelSelect ();
		Play (0.5f, 1);
		Assert.False (levels.QuitPanel.active);
		// Escape goes down in the frame after Hold, which is the one Play runs here.
		Host.Hold (KeyCode.Escape);
		Play (0.5f, 1);
		Assert.Equal (0, Time.timeScale);
		Assert.True (levels.QuitPanel.active);
	}

	static GameObject Deer ()
	{
		GameObject deer = new GameObject ("Deer");
		deer.AddComponent<Animation> ();
		// The two points make a straight 10-unit path along z; only the mover's enabled flag and
		// speed are checked.
		deer.AddComponent<BezierMover> ().points = new Vector3[] { new Vector3 (0, 0, 0), new Vector3 (0, 0, 10) };
		return deer;
	}

	static void AssertMoving (GameObject deer, string clip, float speed)
	{
		Assert.True (deer.GetComponent<Animation> ().IsPlaying (clip), clip);
		Assert.True (deer.GetComponent<BezierMover> ().enabled);
		Assert.Equal (speed, deer.GetComponent<BezierMover> ().speed);
	}

	static void AssertIdle (GameObject deer)
	{
		Assert.True (deer.GetComponent<Animation> ().IsPlaying ("Idle"));
		Assert.False (deer.GetComponent<BezierMover> ().enabled);
	}

	[Fact]
	public void TheDeerRunsFromTheHunterThenWalksAndStops ()
	{
		LevelScene.Load ("01");
		GameObject deer = GameObject.Find ("Deer");
		Transform player = GameObject.Find ("Player").transform;
		// With the hunter at the origin and the deer 40 units away, the deer must stay idle after
		// the first frame.
		Play (0.1f, 1);
		AssertIdle (deer);
		// Each distance is set again from the deer's current position because a moving deer
		// shifts, for example 0.7 units in a 0.1 s frame at speed 7.
		player.position = deer.transform.position - new Vector3 (0, 0, 15);
		Play (0.1f, 1);
		AssertMoving (deer, "Run Fast", 7);
		player.position = deer.transform.position - new Vector3 (0, 0, 55);
		Play (0.1f, 1);
		AssertMoving (deer, "Walk", 3);
		player.position = deer.transform.position - new Vector3 (0, 0, 75);
		Play (0.1f, 1);
		AssertIdle (deer);
	}

	[Theory, InlineData (true, 100, true), InlineData (false, 60, true), InlineData (false, 61, false)]
	public void Level13sDeerRunsHalfASecondAfterAShotOrTheHunterWithin60 (bool shot, float distance, bool runs)
	{
		GameObject deer = Deer ();
		new GameObject ("Player").transform.position = new Vector3 (0, 0, -distance);
		new GameObject ("Level13").AddComponent<Level13> ().Deer = deer;
		Gun.shot = shot;
		// After 0.25 s the deer is still idle; the second frame reaches the 0.5 s mark.
		Play (0.25f, 1);
		AssertIdle (deer);
		Play (0.25f, 1);
		if (runs)
			AssertMoving (deer, "Run Fast", 7);
		else
			AssertIdle (deer);
	}

	// Frames of 0.5 s land each timer on exactly 0.
	[Fact]
	public void TheRunningGazelleRunsOnceItsTimerRunsOut ()
	{
		GameObject gazelle = Deer ();
		RunAnimScript run = new GameObject ("Run").AddComponent<RunAnimScript> ();
		run.Gazelle = gazelle;
		// A Timer1 of 1 reaches zero on the second 0.5 s frame.
		run.Timer1 = 1;
		Play (0.5f, 1);
		AssertIdle (gazelle);
		Play (0.5f, 1);
		AssertMoving (gazelle, "Run Fast", 6);
	}

	[Fact]
	public void TheWalkingGazelleWalksAfterFiveSeconds ()
	{
		GameObject gazelle = Deer ();
		new GameObject ("Walk").AddComponent<WalkAnimScript> ().Gazelle = gazelle;
		// Nine frames make 4.5 s; the tenth frame reaches 5 s.
		Play (0.5f, 9);
		AssertIdle (gazelle);
		Play (0.5f, 1);
		AssertMoving (gazelle, "Walk", 3);
	}

	[Fact]
	public void TheMoverFollowsItsCurveAtItsSpeedAndStopsAtTheEnd ()
	{
		BezierMover mover = new GameObject ("Mover").AddComponent<BezierMover> ();
		// On this quadratic curve, x = 20u − 10u² and z = 10u², so x = 20√(z/10) − z, which the
		// second check below tests.
		mover.points = new Vector3[] { new Vector3 (0, 0, 0), new Vector3 (10, 0, 0), new Vector3 (10, 0, 10) };
		mover.speed = 2;
		// Two 0.5 s frames at speed 2 cover 2 units. The mover walks chords of 0.01 in u, so
		// positions are checked to one decimal place.
		Play (0.5f, 2);
		Vector3 p = mover.transform.position;
		Assert.Equal (2, Vector3.Distance (new Vector3 (0, 0, 0), p), 1);
		Assert.Equal (20 * System.Math.Sqrt (p.z / 10) - p.z, p.x, 1);
		mover.enabled = false;
		// Host gives no Update to a disabled mover, so the position must not change.
		Play (0.5f, 2);
		Assert.Equal (p, mover.transform.position);
		mover.enabled = true;
		// Twenty frames cover 20 units, more than the curve's length, so the mover stops exactly
		// on the last point.
		Play (0.5f, 20);
		Assert.Equal (new Vector3 (10, 0, 10), mover.transform.position);
	}

	[Fact]
	public void TheGunOnShowTurnsADegreeAFrame ()
	{
		GameObject gun = new GameObject ("Gun");
		gun.AddComponent<GunRotation> ();
		Play (0.5f, 3);
		// Three frames give −3 degrees on y whatever the frame length, so the turn is per frame
		// and not per second.
		Assert.Equal (-3, gun.transform.eulerAngles.y);
	}

	[Fact]
	public void TheSniperManagerSharesTheScenesEnvironmentInAwake ()
	{
		// Environment is static and would otherwise carry over from an earlier test.
		AS_SniperKit.Environment = null;
		// The manager is added before the environment exists, but Host runs every Awake in the
		// next frame, after both objects are built.
		new GameObject ("Sniper").AddComponent<AS_SniperManager> ();
		AS_Environment environment = new GameObject ("Environment").AddComponent<AS_Environment> ();
		Play (0.5f, 1);
		Assert.Same (environment, AS_SniperKit.Environment);
	}

	[Theory, InlineData (true), InlineData (false)]
	public void EachCameraHandsTheWaterTileToTheReflectionAndTheWater (bool onChild)
	{
		GameObject water = new GameObject ("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection> ();
		WaterBase waterBase = water.AddComponent<WaterBase> ();
		// With onChild the tile is a child of the water object; otherwise the tile is the water
		// object itself. Either way, both parts must receive the tile's transform.
		GameObject tile = onChild ? new GameObject ("Tile") : water;
		if (onChild)
			tile.transform.parent = water.transform;
		tile.AddComponent<WaterTile> ();
		// Host.Frame sets Camera.current to each enabled camera in turn while it calls
		// OnWillRenderObject, so this camera is the one handed on.
		Camera camera = new GameObject ("Camera").AddComponent<Camera> ();
		Play (0.5f, 1);
		Assert.Same (tile.transform, reflection.tile);
		Assert.Same (tile.transform, waterBase.tile);
		Assert.Same (camera, reflection.renderingCamera);
		Assert.Same (camera, waterBase.renderingCamera);
	}
}
