/*
 * Plays whole levels and checks what the player sees and what gets stored: energy, cash, unlocked
 * levels, loaded scenes, timers, and printed ad, sound, scene and analytics lines. Each test may
 * preset PlayerPrefs or Store_Manager.plane_number and then loads a level. It drives the level
 * with Run commands (wait, frames, key, click, tilt, touch, slide, trigger). It then asserts on
 * objects through On, Get and Obj, on static flags of Game_Manager and HeliController, and on the
 * Printed log. Counting matches in Printed, for example scene lines, is how these tests check that
 * something happened exactly once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Before 3.1 s the gameplay UI and the camera follow must be off. Afterwards the plane flies
	/// and one energy is spent, leaving health_Index at 9 with health[9] shown.
	/// </summary>
	[Fact]
	public void LevelStartShowsThePlaneAndUsesOneEnergy()
	{
		Level(1);
		Assert.False(On("Game_Manager.gamePlay") || Get<SmoothFollow>("Game_Manager.Camera_Start_anim").enabled);
		Run("wait 3.1");
		Assert.True(Get<HeliController>(P0).enabled);
		Assert.True(On("plane_activator.conves[0]") && On("newPlaneManager.plane1") && On("Game_Manager.glowControl[0]"));
		Assert.True(Get<SmoothFollow>("Game_Manager.Camera_Start_anim").enabled);
		Assert.Equal(9, PlayerPrefs.GetInt("health_Index"));
		Assert.True(On("Game_Manager.health[9]") && On("Game_Manager.gamePlay") && On("Game_Manager.joyStick"));
		Assert.Contains("[ads] show smart banner", Printed);
	}

	[Fact]
	public void EnergyAboveTenIsCapped()
	{
		// No wait runs, so this reads the energy right after loading: a stored 15 must be cut to
		// 10.
		PlayerPrefs.SetInt("health_Index", 15);
		Level(1);
		Assert.True(On("Game_Manager.health[10]"));
		Assert.Equal(10, PlayerPrefs.GetInt("health_Index"));
	}

	/// <summary>
	/// Rows: store plane number, the Player_Collection slot that flies it, and the expected
	/// speedBoost. Planes 1 and 2 share slot 0 with boosts 2 and 2.7; P0 is on only when slot 0 is
	/// used.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 2f)]
	[InlineData(2, 0, 2.7f)]
	[InlineData(3, 3, 1f)]
	[InlineData(6, 4, 1f)]
	public void ThePlaneChosenInTheStoreFlies(int plane, int slot, float boost)
	{
		Store_Manager.plane_number = plane;
		Level(1);
		Run("frames 1");
		HeliController h = Get<HeliController>("Game_Manager.Player_Collection[" + slot + "]");
		Assert.True(h.enabled && On(h.name) && On("plane_activator.conves[" + slot + "]"));
		Assert.Equal(slot == 0, On(P0));
		Assert.Equal(boost, h.speedBoost);
	}

	[Fact]
	public void AdfreeShowsNoAds()
	{
		PlayerPrefs.SetInt("adfree", 1);
		Level(1);
		// Goes through the start, a pause and a level clear, the places where other tests see an
		// ads line printed, and expects no show line from any of them.
		Run("wait 1", "key Escape", "frames 2", "key Escape", "wait 4.1", "trigger " + P0 + " levelClearScript", "frames 1");
		Assert.True(Game_Manager.isComplete);
		Assert.DoesNotContain("[ads] show", Printed);
	}

	[Fact]
	public void ControlsPickTiltOrJoystick()
	{
		Level(1);
		Transform p = Obj(P0).transform;
		// With controlFtn 1 a 0.8 tilt must leave the heading at 0, while a 100-pixel drag turns
		// it about 1 degree. Back on controlFtn 0, the same tilt brings it to about 9 degrees
		// after ten frames. Headings are compared to one decimal place.
		Run("wait 1", "click Game_Manager controlFtn 1", "tilt 0.8 0 0", "frames 10");
		Assert.True(On("Game_Manager.glowControl[1]") && !On("Game_Manager.glowControl[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		Assert.Equal(0, p.eulerAngles.y, 1);
		Run("touch 100 100 Began", "frames 1", "touch 200 100 Moved", "frames 1");
		Assert.Equal(1, p.eulerAngles.y, 1);
		Run("click Game_Manager controlFtn 0", "frames 10");
		Assert.True(On("Game_Manager.glowControl[0]") && !On("Game_Manager.glowControl[1]"));
		Assert.Equal(9, p.eulerAngles.y, 1);
	}

	[Fact]
	public void ThrottleFliesThePlaneAndTiltPullsItUp()
	{
		Level(1);
		Run("slide Game_Manager.throtle_Slider 1", "tilt 0 0.6 0", "wait 1");
		Transform p = Obj(P0).transform;
		Assert.True(p.position.z > 80 && p.position.y > 20);
		// 324.6 is a pitch of -35.4 degrees, wrapped into 0 to 360 by eulerAngles.
		Assert.Equal(324.6, p.eulerAngles.x, 1);
		Assert.Equal(3600, float.Parse(Get<Text>(P0 + ".speedText").text), 1);
	}

	[Fact]
	public void Level5FliesFromItsButtonToItsClear()
	{
		PlayerPrefs.SetString("level5Unlocked", "true");
		// Reaches level 5 through the menu and store buttons instead of Level, so the path through
		// level selection is exercised too.
		Run("load Menu", "click Menu_Manager playBtnFtn", "click Store_Manager select_level_dialogue", "click Menu_Manager levelBtnFtn 5",
			"wait 5", "slide Game_Manager.throtle_Slider 1", "wait 2");
		Assert.True(Obj(P0).transform.position.z > 50);
		Assert.Equal("00 : 53 Sec", Get<Text>("plane_activator.Score[0]/1").text);
		// The clear must unlock level 6 and, within four seconds, load Level2 new, the same scene
		// NextBtnFtn gives for level 5.
		Run("trigger " + P0 + " levelClearScript", "wait 4");
		Assert.Equal("true", PlayerPrefs.GetString("level6Unlocked"));
		Assert.Equal("Level2 new", Application.loadedLevelName);
	}

	/// <summary>
	/// Rows: throttle, tilt and whether take-off is expected after 2 s. Full throttle also needs
	/// the 0.6 tilt, and 0.2 throttle is not enough even with it.
	/// </summary>
	[Theory]
	[InlineData(0.2f, "0 0.6 0", false)]
	[InlineData(1f, "0 0 0", false)]
	[InlineData(1f, "0 0.6 0", true)]
	public void TakeOffNeedsSpeedAndHeight(float throttle, string tilt, bool off)
	{
		Level(1, "Level4");
		Run("frames 1");
		Assert.False(HeliController.instance.isTakeOff);
		Run("slide Game_Manager.throtle_Slider " + throttle, "tilt " + tilt, "wait 2");
		Assert.Equal(off, HeliController.instance.isTakeOff);
	}

	/// <summary>
	/// Escape toggles the pause. After resuming through the button, the last printed line must be
	/// the hide of the native large ad.
	/// </summary>
	[Fact]
	public void EscapeAndTheButtonsPauseAndResume()
	{
		Level(1);
		Run("wait 1", "key Escape", "frames 2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(On("Game_Manager.pauseDialogue") && !On("Game_Manager.gamePlay"));
		Assert.Contains("[ads] show heyzap", Printed);
		Run("key Escape", "frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(On("Game_Manager.pauseDialogue"));
		Run("click Game_Manager onPauseClick");
		Assert.Equal(0, Time.timeScale);
		Assert.True(On("Game_Manager.pauseDialogue"));
		Run("click Game_Manager onResumeClick");
		Assert.Equal(1, Time.timeScale);
		Assert.True(!On("Game_Manager.pauseDialogue") && On("Game_Manager.gamePlay") && On("Game_Manager.joyStick"));
		Assert.EndsWith("[ads] hide native large", Printed.Trim());
	}

	/// <summary>
	/// Rows: level, starting energy, then two steps that reach a state where Escape must do
	/// nothing. These are a clear, the alert at 0 energy, or level 4 failing after 94 s, which is
	/// past its 3.1 s intro plus 90 s mission time (93.1 s).
	/// </summary>
	[Theory]
	[InlineData(1, 10, "wait 5", "trigger " + P0 + " levelClearScript")]
	[InlineData(1, 0, "wait 1", "frames 1")]
	[InlineData(4, 10, "wait 94", "frames 1")]
	public void EscapeIsIgnoredOverAResultOrTheAlert(int levels, int health, string wait, string then)
	{
		PlayerPrefs.SetInt("health_Index", health);
		Level(levels);
		Run(wait, then, "key Escape", "frames 2");
		Assert.True(Game_Manager.isComplete || Game_Manager.isFailed || On("Game_Manager.Alert"));
		Assert.False(On("Game_Manager.pauseDialogue"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StarsCountAndShowTheNextCheckpoint()
	{
		Level(1);
		// star1 must turn green, show the next checkpoint and play the collect sound. cylinder1
		// then removes both, shows cylinder2 and leaves a count of 2 with a star bonus of 100.
		Run("wait 1", "trigger " + P0 + " star1", "frames 1");
		Assert.Equal(Color.green, Get<SpriteRenderer>("star1").material.color);
		Assert.True(On("Follow_Checkpoints.checkpoints[1]"));
		Assert.Contains("[sound] PlaySound.collectSound", Printed);
		Run("trigger " + P0 + " cylinder1", "frames 10");
		Assert.Null(Obj("star1"));
		Assert.True(Obj("cylinder1") == null && On("cylinder2"));
		Assert.Equal(2, Game_Manager.sprite_obj_count);
		Assert.Equal(100, collisionDetect.starBonus);
	}

	[Fact]
	public void SquareCheckpointSoundsOnceWithin70()
	{
		Level(1);
		// At z 320 the pass-through sound must not play. At 340 it must play exactly once in a
		// whole second, not once per frame.
		Obj(P0).transform.position = new Vector3(0, 20, 320);
		Run("wait 1");
		Assert.DoesNotContain("passThroughSound", Printed);
		Obj(P0).transform.position = new Vector3(0, 20, 340);
		Run("wait 1");
		Assert.Single(Regex.Matches(Printed, "passThroughSound"));
	}

	[Fact]
	public void ClearingLandsThePlanePaysOnceAndMovesOn()
	{
		PlayerPrefs.SetInt("p_Cash", 100);
		Level(1);
		Run("wait 5", "trigger " + P0 + " star1", "trigger " + P0 + " levelClearScript", "frames 1");
		Assert.True(HeliController.instance.islanded_Success && Get<Camera>("HeliController.missionCompleteCamera").enabled);
		Assert.Equal(Vector3.zero, Get<Rigidbody>(P0).velocity);
		Assert.True(On("Game_Manager.completeDialogue") && !On("Game_Manager.gamePlay"));
		Assert.Equal("0", Get<Text>("Game_Manager.timeText").text);
		// 2100 equals the 2000 reward for one pickup in RewardFollowsTheStarCount plus the
		// starBonus of 100; with the preset 100 it makes the 2200 checked below.
		Assert.Equal("2100", Get<Text>("Game_Manager.cashEarnedText").text);
		Assert.Equal("true", PlayerPrefs.GetString("level2Unlocked"));
		Assert.Equal(2, PlayerPrefs.GetInt("level_Unlocked"));
		Assert.Contains("[analytics] levelsCleared CurrentLevel=1, OwnedPlaneNo=0", Printed);
		// A second clear trigger must not pay again. After 2.9 s the cash is still 2200 and the
		// scene has not changed; by 3.1 s Level2 new is loaded, with levels stored as 2.
		Run("trigger " + P0 + " levelClearScript", "wait 2.9");
		Assert.Equal(2200, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal("Level1 new", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Level2 new", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
	}

	/// <summary>
	/// Rows: pickups triggered, reward text, and stars lit. The reward is 1000 times one more than
	/// the pickups (4 gives 5000), and one starSound plays per lit star.
	/// </summary>
	[Theory]
	[InlineData(0, "1000", 1)]
	[InlineData(1, "2000", 1)]
	[InlineData(2, "3000", 2)]
	[InlineData(3, "4000", 2)]
	[InlineData(4, "5000", 3)]
	public void RewardFollowsTheStarCount(int count, string reward, int stars)
	{
		Level(1);
		Run("wait 5");
		Run(new[] { "star1", "star2", "star3", "cylinder1" }.Take(count).Select(s => "trigger " + P0 + " " + s).ToArray());
		Run("trigger " + P0 + " levelClearScript", "wait 1");
		Assert.Equal(reward, Get<Text>("Game_Manager.rewardEarnedText").text);
		for (int i = 0; i < 3; i++)
			Assert.Equal(i < stars, On("Game_Manager.stars_on_Complete[" + i + "]") && On("Game_Manager.stars_on_CompleteRight[" + i + "]"));
		Assert.Equal(stars, Regex.Matches(Printed, "starSound").Count);
	}

	[Theory]
	[InlineData(1, 0, "")]
	[InlineData(4, 1, "Plane 3 is Recommended For Next Level!")]
	[InlineData(4, 2, "")]
	[InlineData(9, 2, "Plane 5 is Recommended For Next Level!")]
	public void ClearUnlocksTheNextLevelAndHintsAPlane(int levels, int plane, string hint)
	{
		// level_Unlocked is preset to 5 and must stay 5 for every row, including the level 9
		// clear. Only level 4 with plane 1 and level 9 with plane 2 give a hint, and the left text
		// is on exactly when the hint is not empty.
		Store_Manager.plane_number = plane;
		PlayerPrefs.SetInt("level_Unlocked", 5);
		Level(levels);
		Run("wait 5", "trigger " + P0 + " levelClearScript", "frames 1");
		Assert.Equal("true", PlayerPrefs.GetString("level" + (levels + 1) + "Unlocked"));
		Assert.Equal(5, PlayerPrefs.GetInt("level_Unlocked"));
		Assert.Equal(hint != "", On("Game_Manager.planeRecommendationText"));
		Assert.Equal(hint, Get<Text>("Game_Manager.planeRecommendationTextRight").text);
	}

	[Fact]
	public void MissionTimerCountsDownAndFailsOnceAtZero()
	{
		Level(4);
		Run("wait 4");
		// Worked times: 01 : 28 at 4 s, then 81 s later 00 : 07 (88 - 81) in red. 9 s after that
		// the timer has run out and the failed dialog is up.
		Text t = Get<Text>("plane_activator.Score[0]/1");
		Assert.Equal("01 : 28 Sec", t.text);
		Assert.Equal(Color.black, t.color);
		Run("trigger " + P0 + " star1", "wait 81");
		Assert.Equal("00 : 07 Sec", t.text);
		Assert.Equal(Color.red, t.color);
		Run("wait 9");
		Assert.True(On("Game_Manager.failedDialogue") && !On("Game_Manager.gamePlay"));
		// Failing leaves the cash of 100 untouched. Three seconds later the level has been
		// reloaded once, shown by two scene lines, one failure event and one failure sound.
		Assert.Equal(100, PlayerPrefs.GetInt("p_Cash"));
		Run("wait 3");
		Assert.Equal(100, PlayerPrefs.GetInt("p_Cash"));
		Assert.Single(Regex.Matches(Printed, "FailedLevel"));
		Assert.Single(Regex.Matches(Printed, "failedSound"));
		Assert.Equal(2, Regex.Matches(Printed, @"\[scene\] Level1 new").Count);
	}

	[Fact]
	public void PauseHoldsTheMissionTimer()
	{
		Level(4);
		// 100 s paused is longer than the 90 s mission, yet the text must still read 01 : 28 and
		// nothing fails. One second after resuming it reads 01 : 27.
		Run("wait 4", "key Escape", "wait 100");
		Text t = Get<Text>("plane_activator.Score[0]/1");
		Assert.Equal("01 : 28 Sec", t.text);
		Assert.False(Game_Manager.isFailed);
		Run("click Game_Manager onResumeClick", "wait 1");
		Assert.Equal("01 : 27 Sec", t.text);
	}

	/// <summary>
	/// Each button is pressed on the pause dialog, with time stopped, and must load its scene with
	/// timeScale back at 1 and the banner hidden.
	/// </summary>
	[Theory]
	[InlineData("Continue", "Level2 new")]
	[InlineData("onNextClick", "Level2 new")]
	[InlineData("onRestartClick", "Level1 new")]
	[InlineData("onMenuClick", "Menu")]
	public void DialogButtonsLoadTheirSceneWithTimeRunning(string button, string scene)
	{
		Level(1);
		Run("wait 1", "key Escape", "frames 2", "click Game_Manager " + button, "frames 1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[ads] hide smart banner", Printed);
	}

	/// <summary>
	/// Rows: level number and the scene NextBtnFtn must load from the Level4 scene. Below 10, the
	/// stored levels grows by one and one more scene line is printed. At 10 it stays 10 and no
	/// scene is loaded, so Level4 is still the loaded scene.
	/// </summary>
	[Theory]
	[InlineData(1, "Level2 new")]
	[InlineData(2, "Level2 new")]
	[InlineData(3, "Level1 new")]
	[InlineData(4, "Level1")]
	[InlineData(5, "Level2 new")]
	[InlineData(6, "Level2 new")]
	[InlineData(7, "Level1 new")]
	[InlineData(8, "Level1 new")]
	[InlineData(9, "Menu")]
	[InlineData(10, "Level4")]
	public void NextBtnFtnLoadsTheNextLevelsScene(int levels, string scene)
	{
		Level(levels, "Level4");
		Run("click Game_Manager NextBtnFtn", "frames 1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(levels < 10 ? levels + 1 : 10, PlayerPrefs.GetInt("levels"));
		Assert.Equal(levels < 10 ? 2 : 1, Regex.Matches(Printed, @"\[scene\]").Count);
	}

	/// <summary>
	/// With zero energy the start takes the energy to -1 and shows the alert with gameplay off.
	/// bonus_health_granted must reload Level1 new with the alert gone and energy at 0, while
	/// onMenuClick goes to Menu, where the test stops.
	/// </summary>
	[Theory]
	[InlineData("bonus_health_granted", "Level1 new")]
	[InlineData("onMenuClick", "Menu")]
	public void NoEnergyGivesTheAlert(string button, string scene)
	{
		PlayerPrefs.SetInt("health_Index", 0);
		Level(1);
		Run("wait 1");
		Assert.True(On("Game_Manager.Alert") && !On("Game_Manager.gamePlay") && !On("Game_Manager.joyStick"));
		Assert.Equal(-1, PlayerPrefs.GetInt("health_Index"));
		Run("click Game_Manager " + button, "wait 1");
		Assert.Equal(2, Regex.Matches(Printed, @"\[scene\]").Count);
		Assert.Equal(scene, Application.loadedLevelName);
		if (scene == "Menu") return;
		Assert.True(!On("Game_Manager.Alert") && On("Game_Manager.gamePlay") && On("Game_Manager.health[0]"));
		Assert.Equal(0, PlayerPrefs.GetInt("health_Index"));
	}
}
