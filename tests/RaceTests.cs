/*
 * Loads level scenes through Play.Level, which stores the "levels" pref before loading. It checks
 * race position, the finish line, the enemy jet's drift, small per-frame scripts and the seagull
 * camera sequence. The player object P0 is moved directly between frames to steer scripts that
 * read its position.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	[Fact]
	public void RacePositionCountsThePlanesBehindAndTheFinishLineIsSeen()
	{
		Level(3, "Level2 new");
		planePos pos = Get<planePos>("planePos");
		Assert.Equal(1, pos.PlayerPoisition);
		Run("wait 1.1");
		// Position starts at 1, becomes 3 after 1.1 seconds, and becomes 5 once the player is
		// moved to z 15.
		Assert.Equal(3, pos.PlayerPoisition);
		Obj(P0).transform.position = new Vector3(0, 0, 15);
		Run("frames 1");
		Assert.Equal(5, pos.PlayerPoisition);
		// Touching the player is not a crossing; only the collision with finishLine sets the
		// static flag and logs "last plane".
		Run("collide level5handler.racePlanes[0] " + P0);
		Assert.False(planeAI.crossedfinishLine);
		Run("collide level5handler.racePlanes[0] finishLine");
		Assert.True(planeAI.crossedfinishLine);
		Assert.Contains("[log] last plane", Printed);
	}

	[Fact]
	public void EnemyJetDriftsInsideItsBox()
	{
		Level(1, "Level1 new");
		Transform jet = Obj("EnemyJetAI").transform;
		// For 14.9 seconds the jet rests at 0,0.1,0. Over the next 120 seconds every sample must
		// stay within x -5..5, y 0..5 and z 0, and at least one must lie more than 2 from the
		// start.
		Run("wait 14.9");
		Assert.Equal(new Vector3(0, 0.1f, 0), jet.localPosition);
		float moved = 0;
		for (int i = 0; i < 120; i++)
		{
			Run("wait 1");
			Vector3 p = jet.localPosition;
			Assert.True(p.x >= -5 && p.x <= 5 && p.y >= 0 && p.y <= 5 && p.z == 0, p.ToString());
			moved = System.Math.Max(moved, Vector3.Distance(p, new Vector3(0, 0.1f, 0)));
		}
		Assert.True(moved > 2);
	}

	[Fact]
	public void SmallLevelScriptsMoveAndSwitchEachFrame()
	{
		Level(1, "Level1 new");
		Transform cam = Obj("cameraChildScript").transform, chute = Obj("parachuteScrip").transform;
		MeshRenderer a1 = Get<MeshRenderer>("animateArrow.Arrow1"), a2 = Get<MeshRenderer>("animateArrow.Arrow2");
		Run("hold DownArrow", "frames 30");
		Assert.True(cam.localPosition.y > 0.2f && cam.localPosition.y < 0.3f);
		// The parachute falls 0.05 per frame from 100, and the expected value counts 31 steps: 100
		// - 1.55 = 98.45.
		Assert.Equal(100 - 0.05f * 31, chute.position.y, 3);
		Run("release DownArrow", "frames 15");
		Assert.True(!a1.enabled && a2.enabled);
		Run("frames 75");
		Assert.True(cam.localPosition.y < 0.05f && a1.enabled && !a2.enabled);
		// destroyThis is removed between 3.9 and 4.1 seconds.
		Run("wait 3.9");
		Assert.NotNull(Obj("destroyThis"));
		Run("wait 0.2");
		Assert.Null(Obj("destroyThis"));
		Transform arrow = Obj("indictorDir").transform;
		// The indicator's z angle follows the player: 270 at the start, 0 at x 100 and 90 at z
		// 100.
		Assert.Equal(270, arrow.eulerAngles.z, 1);
		Obj(P0).transform.position = new Vector3(100, 0, 0);
		Run("frames 1");
		Assert.Equal(0, arrow.eulerAngles.z, 1);
		Obj(P0).transform.position = new Vector3(0, 0, 100);
		Run("frames 1");
		Assert.Equal(90, arrow.eulerAngles.z, 1);
	}

	[Fact]
	public void SmallMenuScriptsMoveEachFrame()
	{
		Run("load Menu", "frames 59");
		Transform tr = Obj("Translate").transform;
		Assert.Equal(30, tr.eulerAngles.y, 1);
		Assert.True(tr.position.x > 5 && tr.position.z < 0);
		Assert.True(Obj("moveTowardUI").transform.position.x < 1);
		Assert.Equal(30, Obj("Store_Manager.rot_cube").transform.eulerAngles.z, 0);
		Obj("terrainGen").transform.position = new Vector3(5, 0, 0);
		// gener instantiates a terr copy under terrainGen at terrainGen's current position, which
		// is why terrainGen is moved first.
		Run("click terrainGen gener");
		Transform copy = Obj("terrainGen.terr(Clone)").transform;
		Assert.Equal(Obj("terrainGen").transform, copy.parent);
		Assert.Equal(new Vector3(5, 0, 0), copy.position);
	}

	[Fact]
	public void SeagullCameraTakesOverThenSlowsTime()
	{
		Level(5, "Level1");
		// The seagull takes over between 1.9 and 2.1 seconds. Time scale stays 1 through 4.4
		// seconds and halves by 4.6.
		Run("wait 1.9");
		Assert.False(Obj("Game_Manager.segull").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("Game_Manager.segull").activeSelf);
		Assert.False(Get<Camera>("Game_Manager.main_Camera").enabled || Get<SmoothFollow>("Game_Manager.main_Camera").enabled);
		Run("wait 2.3");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.2");
		Assert.Equal(0.5f, Time.timeScale);
	}
}
