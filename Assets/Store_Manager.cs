/*
 * Runs the store screen of a plane game: it shows the chosen plane, its four stat bars, its price
 * or owned state, the player's cash and an energy meter of 0 to 10 bars, all kept in PlayerPrefs.
 * Awake loads owned planes, cash, energy and the last refill time, then starts a 0.1-second timer
 * that adds one bar for every six minutes that have passed. plane_number is the shared cursor: the
 * click handlers, Next_player and Previous_player set it, and plane_selection redraws the model,
 * price and stats from it. Purchases deduct cash, save at once and redraw. Update rereads cash
 * every frame, so the labels follow changes made from anywhere.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using System.Globalization;

public class Store_Manager : MonoBehaviour 
{

//for 2xboost    
    public GameObject purchase2XDlg, p2xbtn;
    
	/// <summary>
	/// players holds one model per plane, indexed by plane number. plane_selection reaches index 6,
	/// so it needs seven entries, and the next/previous logic treats its last entry as the last
	/// plane. Accessories_slider, Accessories_percent and level_Accessories_percent are each
	/// written at indices 0 to 3.
	/// </summary>
	public GameObject[] players, Accessories_slider, Accessories_percent, level_Accessories_percent;
	/// <summary>
	/// Static, so the chosen plane outlives this component instance, and Start shows whatever plane
	/// it names. Plane 0 is the free plane.
	/// </summary>
	static public int plane_number=0;
	public GameObject level;
	public GameObject Purchase_life_dialogue, ad_life_dialogue, adlifeDlgData;
    public GameObject proceed1EnergyBar, proceedfullEnergy;
	public GameObject store_dialogue;
	public GameObject select_to_level;
	public Text plane_Price;
	/// <summary>
	/// Indexed by plane number, where 1 means bought. Awake fills slots 1 to 6 from the keys
	/// plane_1 to plane_6, which PlayerPrefs returns as 0 when they were never saved. Slot 0 is
	/// never read, because plane 0 is always shown as owned.
	/// </summary>
	int[] owned_Plane = new int[7];
	

	/// <summary>
	/// Price per plane, read at indices 0 to 6 by plane_prices and at 1 to 6 by buy_plane.
	/// </summary>
	public int[] prices_Val;
	public GameObject owned;
	public GameObject price_container;
	public Text[] cash_Menu;
	/// <summary>
	/// In-memory copy of the p_Cash preference. Update reloads it every frame, so writes that go
	/// straight to PlayerPrefs, as in buyNow2X, reach it on the next frame.
	/// </summary>
	int cash;

	/// <summary>
	/// buy_plane shows alert_cash for half a second when cash falls short.
	/// </summary>
	public GameObject alert_cash,rot_cube;

	/// <summary>
	/// One object per energy level on each screen, shown by index, so each array needs entries 0 to
	/// 10. After Update_Life, exactly one entry per array is active.
	/// </summary>
	public GameObject[] health_bars_menu,health_bars_Store,health_bars_Levels;
	public GameObject inapp_cash_dialogue, inappcashdlgData, inappcashsecongDlgdata, notEnfText;

	public static Store_Manager instance;

	/// <summary>
	/// array_index and health_val both hold the energy bar count, 0 to 10. array_index is also the
	/// index into the three bar arrays.
	/// </summary>
	int array_index;
	int health_val=10;

    /// <summary>
    /// Navigation buttons. Next_player, Previous_player, checkPlane and Update toggle them by the
    /// plane's position in players.
    /// </summary>
    public GameObject next, previous;

    /// <summary>
    /// Static refill clock: lastTime is when bars were last granted, and it is mirrored to the
    /// lastTime preference.
    /// </summary>
    static DateTime thisTime;
    static DateTime lastTime;
    static TimeSpan diffTime;
    int health_inc;

    void Awake()
    {
        // Set first, so select_level_dialogue and other scripts can reach this component through
        // instance.
        instance =this;
        owned_Plane[1]=  PlayerPrefs.GetInt("plane_1");
        owned_Plane[2]=  PlayerPrefs.GetInt("plane_2");
        owned_Plane[3]=  PlayerPrefs.GetInt("plane_3");
        owned_Plane[4]=  PlayerPrefs.GetInt("plane_4");
        owned_Plane[5]=  PlayerPrefs.GetInt("plane_5");
        owned_Plane[6]=  PlayerPrefs.GetInt("plane_6");

        // First run: the meter starts full at 10, the initial value of health_val, and cash starts
        // at zero.
        if (!PlayerPrefs.HasKey("health_Index"))
        {
            PlayerPrefs.SetInt("health_Index", health_val);
        }

        if (!PlayerPrefs.HasKey("p_Cash"))
        {
            PlayerPrefs.SetInt("p_Cash", 0);
        }

        // Always true after the block above, so health_val and array_index always load the saved
        // count.
        if (PlayerPrefs.HasKey("health_Index"))
        {
            array_index = PlayerPrefs.GetInt("health_Index");
            health_val = array_index;
        }

        // First run: the refill clock starts now, so no bars are granted for time before the first
        // launch.
        if (!PlayerPrefs.HasKey("lastTime"))
        {
            thisTime = DateTime.Now;
            // The timestamp is stored as text in the round-trip format, which reads back the same
            // whatever the device's language or region.
            PlayerPrefs.SetString("lastTime", thisTime.ToString("o"));
            // Parsed back at once, so lastTime is set on the first run as well.
            lastTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTime"), CultureInfo.InvariantCulture);
        }
        
        // Always true by this point; on the first run it rereads the value just written.
        if (PlayerPrefs.HasKey("lastTime"))
        {
            string saved = PlayerPrefs.GetString("lastTime");
            // A timestamp saved before the round-trip format is in the device's own culture.
            if (!DateTime.TryParseExact(saved, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out lastTime))
                lastTime = Convert.ToDateTime(saved);
        }

        // Shows the bar matching the saved count. At zero, the purchase-life dialogue opens as
        // well.
        if (array_index > 0)
        {
            health_bars_menu[array_index].SetActive(true);
            health_bars_Levels[array_index].SetActive(true);
            health_bars_Store[array_index].SetActive(true);
            Purchase_life_dialogue.SetActive(false);
        }
        else
        {
            array_index = 0;
            health_bars_menu[array_index].SetActive(true);
            health_bars_Levels[array_index].SetActive(true);
            health_bars_Store[array_index].SetActive(true);
            Purchase_life_dialogue.SetActive(true);
        }
        cash = PlayerPrefs.GetInt("p_Cash");
        // Bars earned while the game was closed are granted right away, and InvokeRepeating then
        // rechecks every 0.1 seconds while this object lives.
        caluculate_Time_for_bonus();

        InvokeRepeating("caluculate_Time_for_bonus", 0.1f, 0.1f);
        
        // The boost button stays hidden once the 2xBoost preference reads purchased.
        if(PlayerPrefs.GetString("2xBoost")=="purchased")
        {
            p2xbtn.SetActive(false);
        
        }
        else
        {
           	p2xbtn.SetActive(true);
            
        }

        // Unlike the other sound calls in this class, this one checks for a missing PlaySound
        // instance first.
        if(PlaySound.instance!=null)
        {
           PlaySound.instance.storebtnClickSoundftn();

        }
    }

    void Start()
    {
        // Start runs after Awake, so owned_Plane and cash are already loaded when the plane, price
        // and labels are drawn here.
        plane_acessaries(plane_number);
        players[plane_number].SetActive(true);
        previous.SetActive(false);
        plane_prices(plane_number);
        cash_Menu[0].text = cash + "";
        cash_Menu[1].text = cash + "";
        cash_Menu[2].text = cash + "";
        alert_cash.SetActive(false);
    }

//for 2x boost
     public void purchase2Xftn()
    {
        // close2Xpurchse and buyNow2X close this dialog again.
        purchase2XDlg.SetActive(true);

    }	
    
    public void close2Xpurchse()
    {
        purchase2XDlg.SetActive(false);

    }	

    /// <summary>
    /// Buys the boost for 12500, taken straight from PlayerPrefs; the cash field and labels catch
    /// up in the next Update. For example, with 15000 saved, 2500 remains and 2xBoost becomes
    /// purchased. Short of cash, the in-app cash dialog opens with the not-enough text, which
    /// close_inapp_dialogue hides again.
    /// </summary>
    public void buyNow2X()
    {
        
        if (PlayerPrefs.GetInt("p_Cash") >= 12500)
        {
            PlayerPrefs.SetInt("p_Cash", PlayerPrefs.GetInt("p_Cash") - 12500);
            PlayerPrefs.SetString("2xBoost","purchased");
            // Saving here writes the deduction and the boost flag to storage together.
            PlayerPrefs.Save();
            purchase2XDlg.SetActive(false);
            p2xbtn.SetActive(false);
        }
        else
        {
        	purchase2XDlg.SetActive(false);
            inapp_cash_dialogue.SetActive(true);
            inappcashdlgData.SetActive(true);
            notEnfText.GetComponent<Text>().enabled = true;

        }

    }

    /// <summary>
    /// Redraws the selection for a non-zero plane_number and sets next and previous for its place
    /// in the list. For plane 0, nothing changes.
    /// </summary>
    public void checkPlane()
    {
        if (plane_number != 0)
        {
            players[0].SetActive(false);
            print(plane_number + " len:  " + (players.Length - 2));
            // With seven planes the last plane is 6, so next is hidden only there.
            if (plane_number >= players.Length - 1)
            {
                next.SetActive(false);
                previous.SetActive(true);
            }
            else
            {
                next.SetActive(true);
                previous.SetActive(true);
            }
            players[plane_number].SetActive(true);
            plane_selection();
        }
    }

    /// <summary>
    /// Shows only plane 0's model; plane_number is left unchanged.
    /// </summary>
    public void menuPlane()
    {
        foreach (GameObject obj in players)
        {
            obj.SetActive(false);
        }
        players[0].SetActive(true);
    }

    /// <summary>
    /// Converts the time since lastTime into whole six-minute units and adds one energy bar per
    /// unit. For example, 20 minutes gives 20 % 6 = 2, so units = (20 - 2) / 6 = 3. With health_val
    /// at 7, the meter becomes 10, the clamp's ceiling. Because lastTime then moves to now, the 2
    /// leftover minutes do not carry over.
    /// </summary>
    void caluculate_Time_for_bonus()
    {
        thisTime = DateTime.Now;
        diffTime = thisTime - lastTime;
        // Minutes are rounded to the nearest whole, so 5 minutes 31 seconds already counts as 6
        // and grants one unit.
        double minutes = System.Math.Round(diffTime.TotalHours*60);
        double units=(minutes- minutes % 6) / 6;
               
                 
                        // Until at least 6 minutes have passed units is 0, and lastTime stays put so
                        // time keeps adding up; a clock set back before lastTime grants nothing.
                        if (units % 1 == 0 && units > 0)
                        {
                            
                            // The clock resets even when the meter is already full, so time spent
                            // full earns no bars later.
                            lastTime = thisTime;
                            // Written in round-trip format, which Awake tries first when parsing.
                            PlayerPrefs.SetString("lastTime", lastTime.ToString("o"));

                            Update_Life(Mathf.Clamp(Convert.ToInt32(units) + health_val, 0, 10));
                        }


    }

    /// <summary>
    /// Credits 10000 cash per call and saves it. Update calls it once per givePurchaseReward flag,
    /// right after reloading cash, so the sum starts from the saved value.
    /// </summary>
    void Update_Cash()
    {
        cash += 10000;
        PlayerPrefs.SetInt("p_Cash", cash);
    }

    /// <summary>
    /// Sets the energy meter to bar_Number clamped to 0..10, saves it as health_Index, hides every
    /// bar on all three screens and shows the one for the new count. At zero, the purchase-life
    /// dialogue opens; above zero, it closes. Each bar array must have an entry at the clamped
    /// index.
    /// </summary>
    void Update_Life(int bar_Number)
    {
       
        bar_Number = Mathf.Clamp(bar_Number, 0, 10);
        health_val = bar_Number;
        PlayerPrefs.SetInt("health_Index", health_val);
        // Read back from PlayerPrefs, so array_index equals the clamped value just saved.
        array_index = PlayerPrefs.GetInt("health_Index");
       
        foreach (GameObject bars in health_bars_menu )
        {
            bars.SetActive(false);
        }

        foreach (GameObject bars in health_bars_Levels )
        {
            bars.SetActive(false);
        }

        foreach (GameObject bars in health_bars_Store )
        {
            bars.SetActive(false);
        }

        if (array_index > 0)
        {
            health_bars_menu[array_index].SetActive(true);
            health_bars_Levels[array_index].SetActive(true);
            health_bars_Store[array_index].SetActive(true);

            if (Purchase_life_dialogue.activeInHierarchy)
                {
                    Purchase_life_dialogue.SetActive(false);
                }

        }
        else
        {
            array_index = 0;

            health_bars_menu[array_index].SetActive(true);
            health_bars_Levels[array_index].SetActive(true);
            health_bars_Store[array_index].SetActive(true);
            if (!Purchase_life_dialogue.activeInHierarchy)
            {

                Purchase_life_dialogue.SetActive(true);
            }


        }

    }


    public void buy_life_inapp()
    {
        // Fills the meter to the maximum of 10 and closes the offer.
        Update_Life(10);
        Purchase_life_dialogue.SetActive(false);
    }
    public void buy_life_From_View_add()
    {
    }

    /// <summary>
    /// Adds one bar. Update_Life clamps, so a meter at 10 stays at 10.
    /// </summary>
    public void reward_life()
    {
        Update_Life(1 + health_val);
        close_ad_life_dialogue();
    }

    public void close_ad_life_dialogue()
    {
        ad_life_dialogue.SetActive(false);
    }

    /// <summary>
    /// Opens the ad-life dialog on its choice panel. get1EnergyBarFtn and getfullEnergyFtn each
    /// swap that panel for their own proceed panel.
    /// </summary>
    public void Show_ad_life_dialogue()
    {
        ad_life_dialogue.SetActive(true);
        adlifeDlgData.SetActive(true);
        proceed1EnergyBar.SetActive(false);
        proceedfullEnergy.SetActive(false);
    }

    /// <summary>
    /// Leaves the store for the level screen and copies the chosen plane's stats there; both
    /// branches do this. An empty meter also opens the purchase-life dialogue. The native ad is
    /// hidden unless the adfree preference is 1.
    /// </summary>
    public void select_level_dialogue()
    {
    	PlaySound.instance.storebtnClickSoundftn();
    	PlaySound.instance.dialogInsoundftn();
        if (health_val>0)
        {
            store_dialogue.SetActive(false);
	        level.SetActive(true);
	        instance.active_plane_acessaries();
        }
        else
        {
            store_dialogue.SetActive(false);
	        level.SetActive(true);
	        instance.active_plane_acessaries();
            Purchase_life_dialogue.SetActive(true);
        }
        
        if (PlayerPrefs.GetInt("adfree") != 1)
        {
            AdsManager.Instance.hideLargeNativeAd();
 
        }
    }
    public void get1EnergyBarFtn()
    {
        proceed1EnergyBar.SetActive(true);
        adlifeDlgData.SetActive(false);

    }

        public void getfullEnergyFtn()
    {
        proceedfullEnergy.SetActive(true);
        adlifeDlgData.SetActive(false);
    }

    public void get1EnergyProceedBtn()
    {
    }

    public void getfullEnergyProceedBtn()
    {
    }


    // Update is called once per frame
    void Update () 
	{
		// Reloaded each frame, so cash changed by any writer of p_Cash shows here.
		cash = PlayerPrefs.GetInt("p_Cash");
		// A saved in-app purchase (MyIAPManager) is paid once.
		if (PlayerPrefs.GetString("givePurchaseReward") == "true") {
			PlayerPrefs.SetString("givePurchaseReward", "false");
			Update_Cash();
		}
		// The three labels are rewritten only when none of them already shows the current cash.
		if (cash_Menu [0].text != cash + "" && cash_Menu [1].text != cash + "" && cash_Menu [2].text != cash + "")
		{
			cash_Menu [0].text = cash + "";
			cash_Menu [1].text = cash + "";
			cash_Menu [2].text = cash + "";
		}

		// Plane 0 comes first, so it has no previous plane.
		if (players [0].activeInHierarchy) {
			previous.SetActive (false);
		}

		// Next is hidden whenever the last plane is visible, in addition to the length-based check
		// in Next_player.
		if (players [players.Length - 1].activeInHierarchy) {
			next.SetActive (false);
		}
    }

    /// <summary>
    /// Refreshes the level screen's stat labels for the chosen plane.
    /// </summary>
    public void active_plane_acessaries()
    {
        plane_acessaries_level(plane_number);
    }

    /// <summary>
    /// Buys the shown plane if cash is at least its price. Cash drops, p_Cash and the plane_N flag
    /// are saved, and the owned badge replaces the price. Level select appears only while
    /// Menu_Manager.isPlay is set. For example, 3000 cash and a price of 2000 leave 1000. Short of
    /// cash, the alert shows for half a second.
    /// </summary>
    public void buy_plane()
    {
        click_sound();
        switch (plane_number)
        {
            // Plane 0 is free and always owned, so buying it does nothing.
            case 0:
                break;

            case 1:
                if (cash >= prices_Val[1])
                {
                    cash -= prices_Val[1];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    // Also set in memory, so plane_prices shows the plane as owned without a
                    // reload.
                    owned_Plane[1] = 1;
                    PlayerPrefs.SetInt("plane_1", owned_Plane[1]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    // disable_Alert hides the alert after 0.5 seconds.
                    Invoke("disable_Alert", 0.5f);
                }

                break;

            case 2:
                if (cash >= prices_Val[2])
                {
                    cash -= prices_Val[2];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    owned_Plane[2] = 1;
                    PlayerPrefs.SetInt("plane_2", owned_Plane[2]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    Invoke("disable_Alert", 0.5f);
                }

                break;

            case 3:
                if (cash >= prices_Val[3])
                {
                    cash -= prices_Val[3];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    owned_Plane[3] = 1;
                    PlayerPrefs.SetInt("plane_3", owned_Plane[3]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    Invoke("disable_Alert", 0.5f);
                }

                break;

            case 4:
                if (cash >= prices_Val[4])
                {
                    cash -= prices_Val[4];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    owned_Plane[4] = 1;
                    PlayerPrefs.SetInt("plane_4", owned_Plane[4]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    Invoke("disable_Alert", 0.5f);
                }

                break;

            case 5:
                if (cash >= prices_Val[5])
                {
                    cash -= prices_Val[5];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    owned_Plane[5] = 1;
                    PlayerPrefs.SetInt("plane_5", owned_Plane[5]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    Invoke("disable_Alert", 0.5f);
                }

                break;
            case 6:
                if (cash >= prices_Val[6])
                {
                    cash -= prices_Val[6];
                    PlayerPrefs.SetInt("p_Cash", cash);
                    owned_Plane[6] = 1;
                    PlayerPrefs.SetInt("plane_6", owned_Plane[6]);
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    price_container.SetActive(false);
                }
                else
                {
                    alert_cash.SetActive(true);
                    Invoke("disable_Alert", 0.5f);
                }

                break;
        }
    }

    void disable_Alert()
    {
        alert_cash.SetActive(false);

    }

    /// <summary>
    /// Sets the store's four stat sliders and their percent labels for a plane. The numbers are
    /// fixed per plane and must match plane_acessaries_level, which shows the same percentages on
    /// the level screen. Plane numbers outside 0..6 change nothing.
    /// </summary>
    void plane_acessaries(int p_number)
    {
        switch (p_number)
        {
            case 0:
                Accessories_slider[0].GetComponent<Slider>().value = 50;
                Accessories_percent[0].GetComponent<Text>().text = "50 %";
                Accessories_slider[1].GetComponent<Slider>().value = 30;
                Accessories_percent[1].GetComponent<Text>().text = "30 %";
                Accessories_slider[2].GetComponent<Slider>().value = 40;
                Accessories_percent[2].GetComponent<Text>().text = "40 %";
                Accessories_slider[3].GetComponent<Slider>().value = 55;
                Accessories_percent[3].GetComponent<Text>().text = "55 %";
                break;

            case 1:
                Accessories_slider[0].GetComponent<Slider>().value = 60;
                Accessories_percent[0].GetComponent<Text>().text = "60 %";
                Accessories_slider[1].GetComponent<Slider>().value = 40;
                Accessories_percent[1].GetComponent<Text>().text = "40 %";
                Accessories_slider[2].GetComponent<Slider>().value = 60;
                Accessories_percent[2].GetComponent<Text>().text = "60 %";
                Accessories_slider[3].GetComponent<Slider>().value = 60;
                Accessories_percent[3].GetComponent<Text>().text = "60 %";
                break;

            case 2:
                Accessories_slider[0].GetComponent<Slider>().value = 65;
                Accessories_percent[0].GetComponent<Text>().text = "65 %";
                Accessories_slider[1].GetComponent<Slider>().value = 60;
                Accessories_percent[1].GetComponent<Text>().text = "60 %";
                Accessories_slider[2].GetComponent<Slider>().value = 70;
                Accessories_percent[2].GetComponent<Text>().text = "70 %";
                Accessories_slider[3].GetComponent<Slider>().value = 50;
                Accessories_percent[3].GetComponent<Text>().text = "50 %";
                break;

            case 3:
                Accessories_slider[0].GetComponent<Slider>().value = 80;
                Accessories_percent[0].GetComponent<Text>().text = "80 %";
                Accessories_slider[1].GetComponent<Slider>().value = 50;
                Accessories_percent[1].GetComponent<Text>().text = "50 %";
                Accessories_slider[2].GetComponent<Slider>().value = 80;
                Accessories_percent[2].GetComponent<Text>().text = "80 %";
                Accessories_slider[3].GetComponent<Slider>().value = 80;
                Accessories_percent[3].GetComponent<Text>().text = "80 %";
                break;

            case 4:
                Accessories_slider[0].GetComponent<Slider>().value = 85;
                Accessories_percent[0].GetComponent<Text>().text = "85 %";
                Accessories_slider[1].GetComponent<Slider>().value = 60;
                Accessories_percent[1].GetComponent<Text>().text = "60 %";
                Accessories_slider[2].GetComponent<Slider>().value = 80;
                Accessories_percent[2].GetComponent<Text>().text = "80 %";
                Accessories_slider[3].GetComponent<Slider>().value = 70;
                Accessories_percent[3].GetComponent<Text>().text = "70 %";
                break;
            case 5:
                Accessories_slider[0].GetComponent<Slider>().value = 90;
                Accessories_percent[0].GetComponent<Text>().text = "90 %";
                Accessories_slider[1].GetComponent<Slider>().value = 85;
                Accessories_percent[1].GetComponent<Text>().text = "85 %";
                Accessories_slider[2].GetComponent<Slider>().value = 90;
                Accessories_percent[2].GetComponent<Text>().text = "90 %";
                Accessories_slider[3].GetComponent<Slider>().value = 80;
                Accessories_percent[3].GetComponent<Text>().text = "80 %";
                break;

            case 6:
                Accessories_slider[0].GetComponent<Slider>().value = 100;
                Accessories_percent[0].GetComponent<Text>().text = "100 %";
                Accessories_slider[1].GetComponent<Slider>().value = 85;
                Accessories_percent[1].GetComponent<Text>().text = "85 %";
                Accessories_slider[2].GetComponent<Slider>().value = 95;
                Accessories_percent[2].GetComponent<Text>().text = "95 %";
                Accessories_slider[3].GetComponent<Slider>().value = 85;
                Accessories_percent[3].GetComponent<Text>().text = "85 %";
                break;
        }
    }


    /// <summary>
    /// Public entry point to plane_prices for the current plane.
    /// </summary>
    public void plane_price_refresh()
    {
        plane_prices(plane_number);
        

    }


    /// <summary>
    /// Draws the buy or owned state for a plane. An unowned plane shows its price as text like
    /// "2000 $" inside the price container. An owned plane shows the owned badge, and level select
    /// appears only when it is owned and Menu_Manager.isPlay is set. Plane 0 always counts as
    /// owned.
    /// </summary>
    void plane_prices(int p_number)
    {
        switch (p_number)
        {
            case 0:
                plane_Price.text = prices_Val[0] + " $";
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                else { select_to_level.SetActive(false); }
                price_container.SetActive(false);
                break;

            case 1:
                if (owned_Plane[1] == 0)
                {
                    
                        plane_Price.text = prices_Val[1] + " $";
                    
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                    price_container.SetActive(false);
                }
                

                break;

            case 2:
                if (owned_Plane[2] == 0)
                {
                    plane_Price.text = prices_Val[2] + " $";
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                }
                break;

            case 3:
                if (owned_Plane[3] == 0)
                {
                    plane_Price.text = prices_Val[3] + " $";
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                }
                break;

            case 4:
                if (owned_Plane[4] == 0)
                {
                    plane_Price.text = prices_Val[4] + " $";
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                }
                break;

            case 5:
                if (owned_Plane[5] == 0)
                {
                    plane_Price.text = prices_Val[5] + " $";
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                }
                break;
            case 6:
                if (owned_Plane[6] == 0)
                {
                    plane_Price.text = prices_Val[6] + " $";
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else { select_to_level.SetActive(false); }
                }
                break;

        }
    }

    /// <summary>
    /// When the current plane is owned, it stays shown alone. An unowned plane is swapped for plane
    /// 0 and plane_number resets to 0, so only a bought plane stays chosen. Plane 0 matches no case
    /// and is left as it is.
    /// </summary>
    public void enable_plane_OnBack()
    {
        switch (plane_number)
        {
            case 1:
                if (owned_Plane[1] == 1)
                {
                    players[1].SetActive(true);
                    deactive_players(1);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;
            case 2:
                if (owned_Plane[2] == 1)
                {
                    players[2].SetActive(true);
                    deactive_players(2);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;
            case 3:
                if (owned_Plane[3] == 1)

                {
                    players[3].SetActive(true);
                    deactive_players(3);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;
            case 4:
                if (owned_Plane[4] == 1)
                {
                    players[4].SetActive(true);
                    deactive_players(4);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;

            case 5:
                if (owned_Plane[5] == 1)
                {
                    players[5].SetActive(true);
                    deactive_players(5);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;

            case 6:
                if (owned_Plane[6] == 1)
                {
                    players[6].SetActive(true);
                    deactive_players(6);

                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }

                break;
        }
    }



    /// <summary>
    /// Shows the current plane's model, price state and stats, then hides every other model. A
    /// plane_number outside 0..6 matches no case and changes nothing.
    /// </summary>
    void plane_selection()
    {
        switch (plane_number)
        {
            case 0:
                players[0].SetActive(true);
                plane_prices(0);
                plane_acessaries(0);
                deactive_players(0);
                break;

            case 1:
                players[1].SetActive(true);
                plane_prices(1);
                plane_acessaries(1);
                deactive_players(1);
                break;

            case 2:
                players[2].SetActive(true);
                plane_prices(2);
                plane_acessaries(2);
                deactive_players(2);
                break;

            case 3:
                players[3].SetActive(true);
                plane_prices(3);
                plane_acessaries(3);
                deactive_players(3);
                break;

            case 4:
                players[4].SetActive(true);
                plane_prices(4);
                plane_acessaries(4);
                deactive_players(4);
                break;

            case 5:
                players[5].SetActive(true);
                plane_prices(5);
                plane_acessaries(5);
                deactive_players(5);
                break;
            case 6:
                players[6].SetActive(true);
                plane_prices(6);
                plane_acessaries(6);
                deactive_players(6);
                break;
        }
    }

    /// <summary>
    /// Hides every model except the one at the given index, comparing object references.
    /// </summary>
    void deactive_players(int execpt_p_number)
    {
        foreach (GameObject obj in players)
        {
            if (obj != players[execpt_p_number])
            {
                obj.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Each planeN_click handler sets plane_number directly and redraws through plane_selection,
    /// without touching next or previous.
    /// </summary>
    public void plane0_click()
    {
        click_sound();
        plane_number = 0;
        plane_selection();
    }

    public void plane1_click()
    {
        click_sound();
        plane_number = 1;
        plane_selection();
    }

    public void plane2_click()
    {
        click_sound();
        plane_number = 2;
        plane_selection();	
    }

    public void plane3_click()
    {
        click_sound();
        plane_number = 3;
        plane_selection();
    }

    public void plane4_click()
    {
        click_sound();
        plane_number = 4;
        plane_selection();
    }

    public void plane5_click()
    {
        click_sound();
        plane_number = 5;
        plane_selection();			

    }
    public void plane6_click()
    {
        click_sound();
        plane_number = 6;
        plane_selection();			

    }

    /// <summary>
    /// Opens the in-app cash dialog on its first panel; inappcash2ndDlgFtn swaps in the second.
    /// </summary>
    public void inapp_cash()
    {
    	click_sound();
        inapp_cash_dialogue.SetActive(true);
        inappcashdlgData.SetActive(true);
    }

    /// <summary>
    /// Hides both panels and the not-enough text that buyNow2X may have turned on, so the next
    /// opening starts on the first panel without that text.
    /// </summary>
    public void close_inapp_dialogue()
    {
    	click_sound();
        inapp_cash_dialogue.SetActive(false);
        inappcashdlgData.SetActive(false);
        inappcashsecongDlgdata.SetActive(false);
        notEnfText.GetComponent<Text>().enabled = false;
    }

    public void close_Purchase_life_dialogue()
    {
    	click_sound();
        Purchase_life_dialogue.SetActive(false);
    }


    public void inappcash2ndDlgFtn()
    {
        inappcashsecongDlgdata.SetActive(true);
        inappcashdlgData.SetActive(false);
    }

    /// <summary>
    /// Hands the buy_cash product to MyIAPManager. Cash isn't added here; Update adds 10000 once it
    /// finds givePurchaseReward set to true.
    /// </summary>
    public void CashproceedBtnftn()
    {
        MyIAPManager._instance.PurchaseButtonClick("buy_cash");
    }

    /// <summary>
    /// Level-screen copy of the percentages in plane_acessaries, labels only, so the two tables
    /// must stay in step.
    /// </summary>
    void plane_acessaries_level(int p_number)
    {
        switch (p_number)
        {
            case 0:
                level_Accessories_percent[0].GetComponent<Text>().text = "50 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "30 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "40 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "55 %";
                break;

            case 1:
                level_Accessories_percent[0].GetComponent<Text>().text = "60 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "40 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "60 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "60 %";
                break;

            case 2:
                level_Accessories_percent[0].GetComponent<Text>().text = "65 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "60 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "70 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "50 %";
                break;

            case 3:
                level_Accessories_percent[0].GetComponent<Text>().text = "80 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "50 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "80 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "80 %";
                break;

            case 4:
                level_Accessories_percent[0].GetComponent<Text>().text = "85 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "60 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "80 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "70 %";
                break;
            case 5:
                level_Accessories_percent[0].GetComponent<Text>().text = "90 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "85 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "90 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "80 %";
                break;

            case 6:
                level_Accessories_percent[0].GetComponent<Text>().text = "100 %";
                level_Accessories_percent[1].GetComponent<Text>().text = "85 %";
                level_Accessories_percent[2].GetComponent<Text>().text = "95 %";
                level_Accessories_percent[3].GetComponent<Text>().text = "85 %";
                break;
        }
    }


	 /// <summary>
	 /// Steps to the next plane. The check runs before the increment: with seven planes, leaving
	 /// plane 5 (Length - 2) hides next, because plane 6 is last. It must not be called while the
	 /// last plane is shown; hiding next there is what prevents that.
	 /// </summary>
	 public void Next_player()
    {
       PlaySound.instance.storebtnClickSoundftn();
        players[plane_number].SetActive(false);

        if (plane_number >= players.Length - 2)
		{
			next.SetActive(false);
			previous.SetActive(true);
		}
		else
		{
			next.SetActive(true);
			previous.SetActive(true);
		}

		plane_number++;
        players[plane_number].SetActive(true);
		plane_selection();
    }

    /// <summary>
    /// Mirror of Next_player: leaving plane 1 hides previous, because plane 0 comes next. It must
    /// not be called on plane 0.
    /// </summary>
    public void Previous_player()
    {
        PlaySound.instance.storebtnClickSoundftn();
		players[plane_number].SetActive(false);

		if (plane_number <= 1)
		{
			previous.SetActive(false);
			next.SetActive(true);
		}
		else
		{
			previous.SetActive(true);
			next.SetActive(true);
		}

		plane_number--;
        players[plane_number].SetActive(true);
		plane_selection();
    }

    /// <summary>
    /// Plays the shared button sound; PlaySound.instance must exist when any click handler runs.
    /// </summary>
    void click_sound()
    {
        PlaySound.instance.PlayButtonSound();
    }
    
}
