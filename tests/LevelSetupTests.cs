/*
 * Checks how each mission is set up as it starts. Each test loads a level number into a scene
 * through the Play base and advances game time with Run commands such as wait and frames. It then
 * reads which objects are on, component fields through Get, and static flags such as
 * HeliController.startMove. Timed missions in Level1 new are expected to hold the plane through an
 * intro of just over three seconds, while the aircraft missions in Level2 new start at once. Other
 * cases cover the race countdown, guide speeds along the waypoints, the Level5 clear, the camera
 * and gear buttons, and the tutorial hints.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSetupTests : Play
{
	/// <summary>
	/// Each row gives the level number, the missionTime plane_activator must report, an object
	/// shown during the intro and one shown once play starts. The last check expects the intro
	/// objects of all three rows to be off, whichever level was loaded.
	/// </summary>
	[Theory]
	[InlineData(4, 90, "level1Handler.level4Objs[0]", "level1Handler.levelComplete")]
	[InlineData(8, 60, "level1Handler.level8MissionStatement", "level1Handler.level8Objs")]
	[InlineData(9, 70, "level1Handler.level9Cam", "level1Handler.level9ClearObj")]
	public void TimedLevelsShowTheirIntroThenStart(int levels, float time, string intro, string after)
	{
		Level(levels, "Level1 new");
		plane_activator pa = Get<plane_activator>("plane_activator");
		Assert.True(On(intro) && pa.isTime_Based);
		Assert.Equal(time, pa.missionTime);
		Assert.False(HeliController.startMove || pa.startTimer);
		// Before this wait neither movement nor the timer may have started; 3.1 s of game time is
		// expected to be past the intro.
		Run("wait 3.1");
		Assert.True(HeliController.startMove && pa.startTimer && On("plane_activator") && On(after));
		Assert.False(On("level1Handler.missionDial") || On("level1Handler.level8MissionStatement") || On("level1Handler.level9Cam"));
	}

	/// <summary>
	/// Rows: level number, expected missionTime and an object the level shows. No wait runs, so the
	/// timer and movement must already be on right after loading, unlike the timed levels above.
	/// </summary>
	[Theory]
	[InlineData(6, 120, "level2Handler.aircraftLevel[0]")]
	[InlineData(7, 70, "level2Handler.level7Objs")]
	public void AircraftLevelsStartTheTimerAtOnce(int levels, float time, string shown)
	{
		Level(levels, "Level2 new");
		plane_activator pa = Get<plane_activator>("plane_activator");
		Assert.True(On(shown) && On("plane_activator") && On("level2Handler.Btn1x"));
		Assert.True(HeliController.startMove && pa.startTimer && pa.isTime_Based);
		Assert.Equal(time, pa.missionTime);
	}

	/// <summary>
	/// Level 2 holds the plane back behind cameralevel2 and the boat intro. After 3.1 s the
	/// plane_activator, the level5handler cylinder and the clear effect are expected on, with a 120
	/// s mission time.
	/// </summary>
	[Fact]
	public void BoatRescueHandsOverAfterItsIntro()
	{
		Level(2, "Level2 new");
		Assert.True(On("level2Handler.cameralevel2") && On("level2Handler.boatRescueLevel[0]"));
		Assert.False(On("plane_activator") || On("level2Handler.Btn1x") || HeliController.startMove);
		Run("wait 3.1");
		Assert.True(On("plane_activator") && On("level5handler.cylinder") && On("level2Handler.levelcleareffect") && HeliController.startMove);
		Assert.False(On("level2Handler.cameralevel2"));
		Assert.Equal(120, Get<plane_activator>("plane_activator").missionTime);
	}

	[Fact]
	public void RaceCountdownStartsTheRaceAndTheGuides()
	{
		Level(3, "Level2 new");
		Assert.True(On("level5handler.countDown[3]") && On("level5handler.racePlanes[4]"));
		// Fading countDown[i] to alpha 0 and running one frame must swap it for countDown[i-1] and
		// its right copy: i = 3 shows [2], and so on down to i = 1, which shows [0]. Movement
		// stays off all the while.
		for (int i = 3; i > 0; i--)
		{
			Run("fade level5handler.countDown[" + i + "] 0", "frames 1");
			Assert.True(On("level5handler.countDown[" + (i - 1) + "]") && On("level5handler.countDownRight[" + (i - 1) + "]"));
			Assert.False(On("level5handler.countDown[" + i + "]") || On("level5handler.countDownRight[" + i + "]") || HeliController.startMove);
		}
		Run("fade level5handler.countDown[0] 0", "frames 1");
		Assert.False(On("level5handler.countDown[0]"));
		// After the last fade, the first number's text is expected back at full alpha.
		Assert.Equal(1, Get<Text>("level5handler.countDown[3]").color.a);
		Run("wait 2");
		Assert.True(HeliController.startMove);
		// Two seconds later the race is on: both the player's hoMove and guider1 must have moved
		// past waypoint 0.
		Assert.True(Get<hoMove>("hoMove").currentPoint > 0 && Get<hoMove>("level5handler.guider1").currentPoint > 0);
	}

	/// <summary>
	/// Rows: level, waypoint forced onto the player's hoMove, expected player speed and expected
	/// guider1 speed. Level 3 at waypoint 3 gives 5 and 10, so the guide is faster, while level 10
	/// at waypoint 12 gives 10 for both. One frame lets the speeds follow the new waypoint.
	/// </summary>
	[Theory]
	[InlineData(3, 3, 5, 10)]
	[InlineData(3, 6, 10, 10)]
	[InlineData(3, 7, 8, 10)]
	[InlineData(10, 3, 15, 15)]
	[InlineData(10, 9, 25, 25)]
	[InlineData(10, 12, 10, 10)]
	[InlineData(10, 20, 30, 30)]
	[InlineData(10, 30, 45, 45)]
	[InlineData(10, 40, 45, 45)]
	public void GuideSpeedFollowsTheWaypoint(int levels, int point, float speed, float guide)
	{
		Level(levels, "Level2 new");
		Get<hoMove>("hoMove").currentPoint = point;
		Run("frames 1");
		Assert.Equal(speed, Get<hoMove>("hoMove").speed);
		Assert.Equal(guide, Get<hoMove>("level5handler.guider1").speed);
	}

	/// <summary>
	/// Level 6 is played in the Level5 scene. The clear shows missionCompleteImg, and 3.1 s later
	/// rescueBoatText replaces it with time stopped at 0, no completion dialog and no p_Cash key
	/// written, so nothing is paid. Continue then reloads Level5 with a Game_Manager present.
	/// </summary>
	[Fact]
	public void Level5ClearShowsTheBoatTextInsteadOfPaying()
	{
		Level(6, "Level5");
		Run("wait 6", "trigger " + P0 + " levelClearScript", "frames 1");
		Assert.True(On("level5handler.missionCompleteImg"));
		Run("wait 3.1");
		Assert.True(On("level5handler.rescueBoatText") && !On("level5handler.missionCompleteImg"));
		Assert.False(On("Game_Manager.completeDialogue") || PlayerPrefs.HasKey("p_Cash"));
		Assert.Equal(0, Time.timeScale);
		Run("click Game_Manager Continue", "frames 1");
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.NotNull(Obj("Game_Manager"));
	}

	/// <summary>
	/// Rows: scene, waypoint forced onto hoMove, and whether the failed dialog must appear two
	/// frames later. Waypoint 47 fails Level5 but waypoint 46 does not, and 47 does not fail Level2
	/// new.
	/// </summary>
	[Theory]
	[InlineData("Level5", 46, false)]
	[InlineData("Level5", 47, true)]
	[InlineData("Level2 new", 47, false)]
	public void PassingRoutePoint46FailsOnlyLevel5(string scene, int point, bool failed)
	{
		Level(6, scene);
		Get<hoMove>("hoMove").currentPoint = point;
		Run("frames 2");
		Assert.Equal(failed, On("Game_Manager.failedDialogue"));
	}

	/// <summary>
	/// Each click of switching_Cam must leave exactly one of the four player1 cameras on, stepping
	/// through 1, 2 and 3 and wrapping back to 0.
	/// </summary>
	[Fact]
	public void CameraSwitchCyclesAndGearHidesTheWheels()
	{
		Level(1, "Level1 new");
		foreach (int i in new[] { 1, 2, 3, 0 })
		{
			Run("click plane_activator switching_Cam");
			for (int c = 0; c < 4; c++) Assert.Equal(c == i, On("plane_activator.player1_cam[" + c + "]"));
		}
		// landingUpGear on the player must hide all three wheel groups and clear isLandingGear;
		// landingDownGear must show them again.
		Run("click " + P0 + " landingUpGear");
		Assert.False(On("plane_activator.front_wheels[0]") || On("plane_activator.left_wheels[0]") || On("plane_activator.right_wheels[0]"));
		Assert.False(Get<HeliController>(P0).isLandingGear);
		Run("click " + P0 + " landingDownGear");
		Assert.True(On("plane_activator.front_wheels[0]") && On("plane_activator.left_wheels[0]") && On("plane_activator.right_wheels[0]"));
	}

	/// <summary>
	/// Rows: store plane number, the Player_Collection slot that flies it, the front_wheels index
	/// it owns and the playerN_cam group it uses. Planes 4 and 6 share slot 4 but differ in wheels
	/// and cameras (4 and 5 against 5 and 5). Only that plane's front wheel may go off with the
	/// gear, and its camera group must have moved to index 1.
	/// </summary>
	[Theory]
	[InlineData(2, 0, 0, 1)]
	[InlineData(3, 3, 3, 4)]
	[InlineData(4, 4, 4, 5)]
	[InlineData(6, 4, 5, 5)]
	public void CamerasAndWheelsFollowThePlane(int plane, int slot, int wheels, int cams)
	{
		Store_Manager.plane_number = plane;
		Level(1, "Level1 new");
		Run("click plane_activator switching_Cam", "click Game_Manager.Player_Collection[" + slot + "] landingUpGear");
		Assert.True(On("plane_activator.player" + cams + "_cam[1]") && !On("plane_activator.player" + cams + "_cam[0]"));
		for (int w = 0; w < 6; w++) Assert.Equal(w != wheels, On("plane_activator.front_wheels[" + w + "]"));
	}

	/// <summary>
	/// Each step feeds the input the current hint asks for: a 0.7 tilt on the first axis with the
	/// gear up, then a 0.6 tilt on the second axis that clears the text, then gear down, then gear
	/// up again while level, then the first tilt again. The first star must store Demo as 10 and
	/// leave the destroy_this text off.
	/// </summary>
	[Fact]
	public void TutorialHintsFollowTheStepsUntilTheFirstStar()
	{
		Level(1, "Level1 new");
		Text t = Get<Text>("tiltDemoScript.demoText");
		Run("tilt 0.7 0 0", "click " + P0 + " landingUpGear", "frames 2");
		Assert.Equal("Tilt To Pull Up And Down", t.text);
		Assert.True(On("tiltDemoScript.up"));
		Run("tilt 0 0.6 0", "frames 3");
		Assert.Equal("", t.text);
		Assert.False(On("tiltDemoScript.up"));
		Run("click " + P0 + " landingDownGear", "frames 1");
		Assert.Equal("Tap to Turn Landing Gear Off", t.text);
		Run("tilt 0 0 0", "click " + P0 + " landingUpGear", "frames 2");
		Assert.Equal("Tilt To Turn Left and Right", t.text);
		Assert.True(On("tiltDemoScript.sideWays") && On("tiltDemoScript.sideWays1"));
		Run("tilt 0.7 0 0", "frames 2");
		Assert.Equal("Follow the CheckPoints", t.text);
		Assert.False(On("tiltDemoScript.sideWays"));
		Run("trigger " + P0 + " star1");
		Assert.Equal(10, PlayerPrefs.GetInt("Demo"));
		Assert.False(On("destroy_this.text"));
	}
}
