/*
 * Drives the Menu scene through Play's text commands and checks the in-app purchase flow, the play
 * and level buttons, and how the menu camera answers swipes, the Horizontal axis and device tilt.
 * Each test loads the scene itself, then alternates Run steps with assertions on scene objects,
 * PlayerPrefs and the captured Printed log. Each assertion is timed against the frames and seconds
 * advanced before it. Static fields such as UnityPurchasing.pays, UnityPurchasing.answers and
 * Store_Manager.plane_number are set before load, so the scene starts in the chosen state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	const string Wait = "MyIAPManager.canvasPrefab(Clone)", Again = "MyIAPManager.tryAgain(Clone)";

	/// <summary>
	/// Presses at 400,300, moves to x,y and releases there, one frame per phase. The swipe is the
	/// offset from 400,300, so 300,300 is 100 pixels left and 400,300 is no movement.
	/// </summary>
	static void Swipe(int x, int y)
	{
		Run("touch 400 300 Began", "frames 1", "touch " + x + " " + y + " Moved", "frames 1", "touch " + x + " " + y + " Ended", "frames 1");
	}

	static AnimationState Clip(string name) { return Get<Animation>("MenuCamera")[name]; }

	[Fact]
	public void PurchaseFlow()
	{
		Run("load Menu", "click MyIAPManager PurchaseButtonClick buy_cash");
		// The wait overlay appears on the click itself, before the store has printed anything.
		Assert.NotNull(Obj(Wait));
		Assert.DoesNotContain("[store]", Printed);
		Run("frames 2");
		Assert.Null(Obj(Wait));
		Assert.Contains("[store] initialized\n[log] initialization Success: PASS\n[store] unpaid buy_cash", Printed.Replace("\r", ""));
		Run("wait 1");
		// Two pieces after the split mean exactly one unpaid report, so a second later nothing has
		// repeated the purchase.
		Assert.Equal(2, Printed.Split("[store] unpaid").Length);
	}

	[Fact]
	public void UnknownProductIsRefused()
	{
		UnityPurchasing.pays = true;
		Run("load Menu", "click MyIAPManager PurchaseButtonClick buy_gold", "frames 3");
		Assert.Contains("No product has id buy_gold", Printed);
		Assert.DoesNotContain("paid", Printed);
		Assert.False(PlayerPrefs.HasKey("givePurchaseReward"));
	}

	[Fact]
	public void OnePurchaseAtATime()
	{
		Run("load Menu", "click MyIAPManager PurchaseButtonClick buy_cash", "frames 3");
		// The second of these clicks is refused while the first is in progress. Three pieces
		// therefore mean two unpaid reports in all: the one from load and the first of these two
		// clicks.
		Run("click MyIAPManager PurchaseButtonClick buy_cash", "click MyIAPManager PurchaseButtonClick buy_cash", "frames 3");
		Assert.Contains("Please wait, purchase in progress", Printed);
		Assert.Equal(3, Printed.Split("[store] unpaid").Length);
	}

	[Fact]
	public void TryAgainWhenTheStoreNeverAnswers()
	{
		UnityPurchasing.answers = false;
		// When the store never answers, the wait overlay lasts between 6.9 and 7.1 seconds. It is
		// then replaced by the retry prompt, which is still up at 8.4 seconds and gone by 9.1.
		Run("load Menu", "click MyIAPManager PurchaseButtonClick buy_cash", "wait 6.9");
		Assert.NotNull(Obj(Wait));
		Assert.Null(Obj(Again));
		Run("wait 0.2");
		Assert.Null(Obj(Wait));
		Assert.NotNull(Obj(Again));
		Run("wait 1.3");
		Assert.NotNull(Obj(Again));
		Run("wait 0.7");
		Assert.Null(Obj(Again));
		Assert.DoesNotContain("[store]", Printed);
	}

	[Fact]
	public void PlayStoreLevel()
	{
		Run("load Menu", "click Menu_Manager playBtnFtn");
		Assert.True(Obj("Store_Manager.store_dialogue").activeSelf);
		Assert.True(Obj("Store_Manager.select_to_level").activeSelf);
		Run("click Store_Manager select_level_dialogue");
		Assert.False(Obj("Store_Manager.store_dialogue").activeSelf);
		Assert.True(Obj("Store_Manager.level").activeSelf);
		Assert.Equal("55 %", Get<Text>("Store_Manager.level_Accessories_percent[3]").text);
		Assert.Contains("[ads] hide native large", Printed);
		Run("click Menu_Manager levelBtnFtn 1");
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.True(Obj("Menu_Manager.loading").activeSelf);
		Run("frames 1");
		Assert.Equal("Level1 new", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("playBtnFtn", 1, false)]
	[InlineData("storeBtnFtn", 0, false)]
	[InlineData("playBtnFtn", 0, true)]
	public void LevelButtonOnlyForAnOwnedPlaneInPlay(string button, int plane, bool shown)
	{
		Store_Manager.plane_number = plane;
		Run("load Menu", "click Menu_Manager " + button);
		Assert.Equal(shown, Obj("Store_Manager.select_to_level").activeSelf);
	}

	[Theory]
	[InlineData(3, false, "Menu")]
	[InlineData(2, true, "Level2 new")]
	[InlineData(5, true, "Level1")]
	[InlineData(4, true, "Level1 new")]
	public void LevelButtons(int level, bool unlocked, string scene)
	{
		// Only a "levelNUnlocked" string of "true" unlocks a level. Locked level 3 stays in Menu
		// and leaves "levels" at 0, while levels 2, 4 and 5 load "Level2 new", "Level1 new" and
		// "Level1".
		if (unlocked) PlayerPrefs.SetString("level" + level + "Unlocked", "true");
		Run("load Menu", "click Menu_Manager levelBtnFtn " + level, "frames 1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(unlocked ? level : 0, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void MenuCamera()
	{
		Run("load Menu");
		Swipe(300, 300);
		Assert.True(Get<Animation>("MenuCamera").IsPlaying("camera_rot_left"));
		Run("axis Horizontal 1", "wait 1");
		Vector3 e = Obj("MenuCamera").transform.eulerAngles;
		Assert.InRange(e.y, 45, 70);
		Assert.InRange(e.z, 30, 50);
		Run("wait 5");
		Assert.InRange(Obj("FlyCam").transform.position.z, 5, 15);
		Run("wait 5");
		Assert.InRange(Obj("FlyCam").transform.eulerAngles.y, 5, 45);
	}

	[Theory]
	[InlineData(300, 300, "camera_rot_left")]
	[InlineData(500, 300, "camera_rot_right")]
	[InlineData(400, 400, "camera_rot_up")]
	[InlineData(400, 200, "camera_rot_down")]
	[InlineData(500, 400, "camera_rot_right")]
	[InlineData(400, 300, null)]
	public void Swipes(int x, int y, string clip)
	{
		Run("load Menu");
		Swipe(x, y);
		Animation anim = Get<Animation>("MenuCamera");
		// SingleOrDefault throws if two clips play at once, so at most one may run. The 500,400
		// swipe moves both ways yet picks right, and the zero-length swipe starts nothing.
		Assert.Equal(clip, anim.clips.Keys.SingleOrDefault(anim.IsPlaying));
	}

	[Fact]
	public void TurnBackBeforeTheNextTurn()
	{
		Run("load Menu");
		Swipe(300, 300);
		// A right swipe during the left turn is ignored.
		Swipe(500, 300);
		Assert.True(Get<Animation>("MenuCamera").IsPlaying("camera_rot_left"));
		Assert.Equal(1f, Clip("camera_rot_left").speed);
		// After 2.5 seconds a right swipe plays the left clip backwards. The right turn starts
		// only once that has run back, between 2.45 and 2.55 seconds later.
		Run("wait 2.5");
		Swipe(500, 300);
		Assert.Equal(-1f, Clip("camera_rot_left").speed);
		Run("wait 2.45");
		Assert.False(Get<Animation>("MenuCamera").IsPlaying("camera_rot_right"));
		Run("wait 0.1");
		Assert.True(Get<Animation>("MenuCamera").IsPlaying("camera_rot_right"));
		Assert.Equal(1f, Clip("camera_rot_right").speed);
	}

	[Fact]
	public void TiltCalibratedOnAndroid()
	{
		// Application.platform is shared static state, so the finally puts it back even when an
		// assertion fails.
		Application.platform = RuntimePlatform.Android;
		try
		{
			// The tilt present at load becomes the zero point: at 0.5 the camera faces straight
			// ahead, and one unit more turns it to forward.x 0.7–0.95.
			Run("tilt 0.5 0 0", "load Menu", "axis Horizontal 1", "wait 1");
			Assert.InRange(Obj("MenuCamera").transform.forward.x, -0.02f, 0.02f);
			Run("tilt 1.5 0 0", "wait 1");
			Assert.InRange(Obj("MenuCamera").transform.forward.x, 0.7f, 0.95f);
		}
		finally { Application.platform = RuntimePlatform.LinuxPlayer; }
	}
}
