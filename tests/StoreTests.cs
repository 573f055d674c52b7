/*
 * Exercises Store_Manager in the Menu scene: browsing planes, buying planes and the 2X boost with
 * stored cash, energy refill over time and from dialogs, and the in-app cash purchase. Each test
 * seeds PlayerPrefs or static fields before "load Menu", clicks handlers by name, and often
 * advances a frame before checking what is shown. Results are read back from the same PlayerPrefs
 * keys the scripts write: "p_Cash", "plane_N", "2xBoost", "health_Index" and "lastTime".
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play
{
	static string Text(string name) { return Get<Text>(name).text; }

	[Fact]
	public void Browse()
	{
		Run("load Menu", "click Menu_Manager storeBtnFtn", "click Store_Manager Next_player", "frames 1");
		Assert.True(On("Store_Manager.players[1]"));
		Assert.False(On("Store_Manager.players[0]"));
		// Plane 1 costs 5000 and shows 60 and 40 % for its first accessories. Plane 6 costs 60000
		// and, as the last plane, hides next.
		Assert.Equal("5000 $", Text("Store_Manager.plane_Price"));
		Assert.Equal(60, Get<Slider>("Store_Manager.Accessories_slider[0]").value);
		Assert.Equal("40 %", Text("Store_Manager.Accessories_percent[1]"));
		Assert.True(On("Store_Manager.price_container") && !On("Store_Manager.owned"));
		Assert.True(On("Store_Manager.previous") && On("Store_Manager.next"));
		Run("click Store_Manager plane6_click", "frames 1");
		Assert.True(On("Store_Manager.players[6]") && !On("Store_Manager.players[1]"));
		Assert.Equal("60000 $", Text("Store_Manager.plane_Price"));
		Assert.False(On("Store_Manager.next"));
		Run("click Store_Manager select_level_dialogue");
		// Selecting a level from the store shows plane 0 again.
		Assert.True(On("Store_Manager.players[0]") && !On("Store_Manager.players[6]"));
	}

	[Fact]
	public void ArrowsAtBothEnds()
	{
		Run("load Menu", "click Menu_Manager storeBtnFtn", "frames 1");
		Assert.False(On("Store_Manager.previous"));
		// Six Next clicks reach plane 6. Six Previous clicks return to plane 0, which is owned
		// without buying and hides previous.
		for (int i = 0; i < 6; i++) Run("click Store_Manager Next_player", "frames 1");
		Assert.True(On("Store_Manager.players[6]"));
		Assert.Equal("100 %", Text("Store_Manager.Accessories_percent[0]"));
		Assert.True(!On("Store_Manager.next") && On("Store_Manager.previous"));
		for (int i = 0; i < 6; i++) Run("click Store_Manager Previous_player", "frames 1");
		Assert.True(On("Store_Manager.players[0]") && On("Store_Manager.owned"));
		Assert.True(On("Store_Manager.next") && !On("Store_Manager.previous"));
	}

	[Theory]
	[InlineData(3, true)]
	[InlineData(5, true)]
	[InlineData(6, false)]
	public void StoreOpensOnTheChosenPlane(int plane, bool next)
	{
		// The store opens on the static plane_number; next shows for every plane below 6.
		Store_Manager.plane_number = plane;
		Run("load Menu", "click Menu_Manager storeBtnFtn", "frames 1");
		Assert.True(On("Store_Manager.players[" + plane + "]") && !On("Store_Manager.players[0]"));
		Assert.Equal(next, On("Store_Manager.next"));
		Assert.True(On("Store_Manager.previous"));
	}

	[Fact]
	public void BuyPlane()
	{
		PlayerPrefs.SetInt("p_Cash", 5000);
		// Exactly 5000 buys plane 1: cash drops to 0 and "plane_1" becomes 1. After a reload the
		// store reopens on that plane and shows it owned.
		Run("load Menu", "click Menu_Manager playBtnFtn", "click Store_Manager Next_player", "click Store_Manager buy_plane", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("plane_1"));
		Assert.Equal("0", Text("Store_Manager.cash_Menu[0]"));
		Assert.True(On("Store_Manager.owned") && On("Store_Manager.select_to_level") && !On("Store_Manager.price_container"));
		Run("load Menu", "click Menu_Manager storeBtnFtn");
		Assert.True(On("Store_Manager.players[1]") && On("Store_Manager.owned") && !On("Store_Manager.price_container"));
	}

	[Fact]
	public void BuyPlaneWithTooLittleCash()
	{
		PlayerPrefs.SetInt("p_Cash", 4999);
		// One short of the price shows alert_cash, changes no pref, and the alert hides within a
		// second.
		Run("load Menu", "click Menu_Manager playBtnFtn", "click Store_Manager Next_player", "click Store_Manager buy_plane", "frames 1");
		Assert.True(On("Store_Manager.alert_cash"));
		Assert.Equal(4999, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(PlayerPrefs.HasKey("plane_1"));
		Assert.True(!On("Store_Manager.owned") && !On("Store_Manager.select_to_level"));
		Run("wait 1");
		Assert.False(On("Store_Manager.alert_cash"));
	}

	[Fact]
	public void Boost2X()
	{
		PlayerPrefs.SetInt("p_Cash", 12500);
		Run("load Menu", "click Store_Manager purchase2Xftn");
		Assert.True(On("Store_Manager.purchase2XDlg"));
		// The boost costs exactly 12500. Storing "purchased" under "2xBoost" keeps p2xbtn hidden
		// after the reload.
		Run("click Store_Manager buyNow2X", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal("purchased", PlayerPrefs.GetString("2xBoost"));
		Assert.Equal("0", Text("Store_Manager.cash_Menu[1]"));
		Assert.True(!On("Store_Manager.purchase2XDlg") && !On("Store_Manager.p2xbtn"));
		Run("load Menu");
		Assert.False(On("Store_Manager.p2xbtn"));
	}

	[Fact]
	public void Boost2XWithTooLittleCash()
	{
		PlayerPrefs.SetInt("p_Cash", 12499);
		// One short of the price closes the boost dialog and opens the in-app cash dialog with
		// notEnfText. Closing that dialog hides all three.
		Run("load Menu", "click Store_Manager purchase2Xftn", "click Store_Manager buyNow2X", "frames 1");
		Assert.Equal(12499, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(PlayerPrefs.HasKey("2xBoost"));
		Assert.True(!On("Store_Manager.purchase2XDlg") && On("Store_Manager.p2xbtn"));
		Assert.True(On("Store_Manager.inapp_cash_dialogue") && On("Store_Manager.inappcashdlgData"));
		Assert.True(Get<Text>("Store_Manager.notEnfText").enabled);
		Run("click Store_Manager close_inapp_dialogue");
		Assert.True(!On("Store_Manager.inapp_cash_dialogue") && !On("Store_Manager.inappcashdlgData"));
		Assert.False(Get<Text>("Store_Manager.notEnfText").enabled);
	}

	[Theory]
	[InlineData(5, 20, 8)]
	[InlineData(9, 20, 10)]
	[InlineData(0, 20, 3)]
	[InlineData(4, 5, 4)]
	[InlineData(0, 0, 0)]
	public void EnergyOverTime(int energy, int minutes, int now)
	{
		// lastTime is written with DateTime.ToString, so it uses the current culture's format.
		string last = DateTime.Now.AddMinutes(-minutes).ToString();
		PlayerPrefs.SetInt("health_Index", energy);
		PlayerPrefs.SetString("lastTime", last);
		Run("load Menu", "frames 1");
		// The cases show one bar per full 6 minutes, capped at 10: 20 minutes takes 5 to 8, 9 to
		// 10, and 0 to 3. Under 6 minutes nothing is added and lastTime stays as written.
		Assert.Equal(now, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal(minutes < 6, PlayerPrefs.GetString("lastTime") == last);
		// In each of the three bar groups exactly one index is active: the one equal to the
		// energy, with 0 meaning empty.
		foreach (string bars in new[] { "menu", "Store", "Levels" })
			for (int i = 0; i <= 10; i++) Assert.Equal(i == now, On("Store_Manager.health_bars_" + bars + "[" + i + "]"));
		// The buy-life dialog opens on load only at zero energy.
		Assert.Equal(now == 0, On("Store_Manager.Purchase_life_dialogue"));
	}

	[Fact]
	public void EnergyClockReadsBackAfterALanguageChange()
	{
		CultureInfo was = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		// The first load runs under en-US and the second under de-DE. Energy 5 must still show,
		// and any script exception while reading fails the test through Play.Dispose.
		Run("load Menu");
		PlayerPrefs.SetInt("health_Index", 5);
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Run("load Menu", "frames 1");
		CultureInfo.CurrentCulture = was;
		Assert.True(On("Store_Manager.health_bars_menu[5]"));
	}

	[Fact]
	public void EnergyFromDialogs()
	{
		PlayerPrefs.SetInt("health_Index", 3);
		Run("load Menu", "click Store_Manager Show_ad_life_dialogue");
		Assert.True(On("Store_Manager.ad_life_dialogue") && On("Store_Manager.adlifeDlgData"));
		Assert.True(!On("Store_Manager.proceed1EnergyBar") && !On("Store_Manager.proceedfullEnergy"));
		Run("click Store_Manager get1EnergyBarFtn");
		Assert.True(On("Store_Manager.proceed1EnergyBar") && !On("Store_Manager.adlifeDlgData"));
		// Through the ad path, reward_life adds one bar, taking 3 to 4.
		Run("click Store_Manager reward_life");
		Assert.Equal(4, PlayerPrefs.GetInt("health_Index"));
		Assert.True(On("Store_Manager.health_bars_menu[4]") && !On("Store_Manager.health_bars_menu[3]"));
		Assert.False(On("Store_Manager.ad_life_dialogue"));
		Run("click Store_Manager Show_ad_life_dialogue");
		Assert.True(!On("Store_Manager.proceed1EnergyBar") && On("Store_Manager.adlifeDlgData"));
		// The in-app buy fills to 10, and the later reward_life at 10 stays at 10.
		Run("click Store_Manager buy_life_inapp");
		Assert.Equal(10, PlayerPrefs.GetInt("health_Index"));
		Assert.True(On("Store_Manager.health_bars_Store[10]") && !On("Store_Manager.health_bars_Store[4]"));
		Run("click Store_Manager reward_life");
		Assert.Equal(10, PlayerPrefs.GetInt("health_Index"));
		Assert.True(On("Store_Manager.health_bars_Levels[10]"));
	}

	[Fact]
	public void ZeroEnergy()
	{
		PlayerPrefs.SetInt("health_Index", 0);
		Run("load Menu", "click Store_Manager close_Purchase_life_dialogue");
		Assert.False(On("Store_Manager.Purchase_life_dialogue"));
		// Closing the dialog does not stop it returning when the level panel opens with no energy.
		Run("click Menu_Manager playBtnFtn", "click Store_Manager select_level_dialogue");
		Assert.True(On("Store_Manager.Purchase_life_dialogue") && On("Store_Manager.level"));
		Run("click Store_Manager buy_life_inapp");
		Assert.Equal(10, PlayerPrefs.GetInt("health_Index"));
		Assert.False(On("Store_Manager.Purchase_life_dialogue"));
		PlayerPrefs.SetInt("health_Index", 0);
		// A single reward from 0 gives 1 and closes the dialog too.
		Run("load Menu", "click Store_Manager reward_life");
		Assert.Equal(1, PlayerPrefs.GetInt("health_Index"));
		Assert.False(On("Store_Manager.Purchase_life_dialogue"));
	}

	[Fact]
	public void InappCash()
	{
		Run("load Menu", "click Store_Manager inapp_cash");
		Assert.True(On("Store_Manager.inapp_cash_dialogue") && On("Store_Manager.inappcashdlgData"));
		Run("click Store_Manager inappcash2ndDlgFtn");
		Assert.True(On("Store_Manager.inappcashsecongDlgdata") && !On("Store_Manager.inappcashdlgData"));
		// With pays unset, the purchase is reported unpaid and "p_Cash" reads 0.
		Run("click Store_Manager CashproceedBtnftn", "frames 3");
		Assert.Contains("[store] initialized", Printed);
		Assert.Contains("[store] unpaid buy_cash", Printed);
		Assert.Equal(0, PlayerPrefs.GetInt("p_Cash"));
		Run("click Store_Manager close_inapp_dialogue");
		Assert.True(!On("Store_Manager.inapp_cash_dialogue") && !On("Store_Manager.inappcashsecongDlgdata"));
	}

	[Fact]
	public void InappCashPaidOnce()
	{
		PlayerPrefs.SetInt("p_Cash", 500);
		Run("load Menu", "click Store_Manager CashproceedBtnftn", "frames 3");
		Assert.Equal(500, PlayerPrefs.GetInt("p_Cash"));
		UnityPurchasing.pays = true;
		// The unpaid attempt left 500. Once pays is set, the paid buy_cash adds 10000, so 10500
		// shows in both the pref and cash_Menu[2]. The later reload must not credit it again.
		Run("click Store_Manager CashproceedBtnftn", "frames 3");
		Assert.Contains("[store] paid buy_cash", Printed);
		Assert.Equal(10500, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal("10500", Text("Store_Manager.cash_Menu[2]"));
		Run("wait 1", "load Menu", "frames 3");
		Assert.Equal(10500, PlayerPrefs.GetInt("p_Cash"));
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 2)]
	public void LeavingTheStore(int owned, int kept)
	{
		PlayerPrefs.SetInt("plane_2", owned);
		Run("load Menu", "click Menu_Manager storeBtnFtn", "click Store_Manager plane2_click", "click Store_Manager enable_plane_OnBack");
		// Leaving through enable_plane_OnBack keeps plane 2 only when "plane_2" is 1, otherwise it
		// falls back to 0. The last assert checks that the other of planes 0 and 2 is hidden.
		Assert.Equal(kept, Store_Manager.plane_number);
		Assert.True(On("Store_Manager.players[" + kept + "]"));
		Assert.False(On("Store_Manager.players[" + (2 - kept) + "]"));
	}
}
