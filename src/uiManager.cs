/*
 * Runs the main menu: panel switching, the sound toggle, the car showroom, ad hooks and level
 * launch. Static fields carry choices into later scenes. loadlevelN sets lvl and loads scene 2,
 * and loadlevelNa sets lvlfree and loads scene 3, where endfreez and the testmode scripts read
 * them. Start restores the music setting from PlayerPrefs. Each frame, Update shows or hides the
 * video buttons by ad readiness, reopens the level list for the stored mode once a GamePlayManager
 * next flag is set, and sets the lock visuals from the saved unlock keys.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class uiManager : MonoBehaviour 
{

	/// <summary>
	/// Chosen level for scene 2, set to 1 through 10 by loadlevel1 to loadlevel10.
	/// </summary>
	public static int lvl;

    /// <summary>
    /// Chosen level for scene 3, set to 1 through 10 by the a-suffixed loaders.
    /// </summary>
    public static int lvlfree;
	/// <summary>
	/// Showroom models indexed by carselected.
	/// </summary>
	public GameObject[]	cars;
	public GameObject MainMenu;
	public GameObject ShowRoom;
	public GameObject GameMode;
	public GameObject LevelsPanne;
    public GameObject levelselectionfree;

    public GameObject SoundOFF;
	public GameObject SoundON;
	/// <summary>
	/// True when the music key reads 0. The key stores 0 for on and 1 for off.
	/// </summary>
	public static bool IsmusicOn;


	public GameObject Quiteyes_no ;
	public GameObject  Loading ;
	public float delayTime ;


	/// <summary>
	/// Index into cars. Car 0 needs no unlock, and cars 1 and 2 each have their own carunlock key.
	/// </summary>
	public static int carselected;
	public int cam_counter;
	public static bool isLerp;
	public GameObject lock_car;
	public GameObject watch_Vid;
    public GameObject watch_Vid1;
	public GameObject lock_text_pannel;




	/// <summary>
	/// 1 selects the scene-2 level list and 2 selects the scene-3 list. It is set by LevelPanel or
	/// lvlselectionfree, and Update uses it to decide which panel to reopen.
	/// </summary>
	public static int selectedmode;


	/// <summary>
	/// When true, the next Update calls rewardedvideo once and clears the flag. Start resets it to
	/// false.
	/// </summary>
	public static bool unlockbus;

	// Use this for initialization
	void Start () 
	{
        // Both video buttons start hidden until Update finds an ad ready.
        watch_Vid.SetActive(false);
        watch_Vid1.SetActive(false);
		AdsManager.Instance.showBanner();
		unlockbus=false;
		// A missing count key reads as 0 and is raised to 1.
		if(PlayerPrefs.GetInt("count") == 0)
		{
			PlayerPrefs.SetInt("count" , 1); 
		}
		cam_counter=0;
		carselected=0;
		print ("CarSelected  "+PlayerPrefs.GetInt("CarSelected"));
		// A missing music key also reads as 0, so sound defaults to on.
		if(PlayerPrefs.GetInt("music") == 0)
		{
			IsmusicOn=true;
		}
		else 
		{
			IsmusicOn=false;
		}

		if(IsmusicOn)
		{
			SoundOFF.SetActive(false);
			SoundON.SetActive(true);
			AudioListener.pause= false;
		}
		else
		{
			SoundOFF.SetActive(true);
			SoundON.SetActive(false);
			AudioListener.pause=true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(unlockbus)
		{
			rewardedvideo();
			unlockbus=false;
		}

        // The carselected block further down can hide these buttons again in the same frame. As a
        // result, car 0 and unlocked cars end the frame without them.
        if (Advertisement.IsReady())
        {
            watch_Vid1.SetActive(true);
            watch_Vid.SetActive(true);
        }
        else
        {
            watch_Vid1.SetActive(false);
            watch_Vid.SetActive(false);
        }

        print(" selectedmode  "  + selectedmode);

		if(selectedmode== 1)
		{

			// The flag is cleared as soon as it is handled, so returning from a level reopens the
			// matching list only once.
			if(GamePlayManager.isNext)
			{
				LevelsPanne.SetActive(true);
                levelselectionfree.SetActive(false);
                MainMenu.SetActive(false);
                GamePlayManager.isNext = false;
			}

        }
		else if(selectedmode == 2)
		{

			if(GamePlayManager.isNextfree)
			{
                levelselectionfree.SetActive(true);
				LevelsPanne.SetActive(false);
				MainMenu.SetActive(false);
                GamePlayManager.isNextfree=false;
			}
		}

		print(PlayerPrefs.GetInt("count"));
		// Lock visuals depend only on carselected and the unlock keys, and are re-evaluated every
		// frame.
		if(carselected == 0)
		{
			watch_Vid.SetActive(false);
            watch_Vid1.SetActive(false);
			lock_car.SetActive(false);
			lock_text_pannel.SetActive(false);
		}
		else if(carselected==1)
		{
			// Each unlock key holds its car's own index, 1 or 2, which matches what rewardedvideo
			// writes.
			if(PlayerPrefs.GetInt("carunlock1") == 1)
			{
				print ("CAR UNLOCKED "+carselected);
				watch_Vid.SetActive(false);
                watch_Vid1.SetActive(false);
				lock_car.SetActive(false);
				lock_text_pannel.SetActive(false);
				
			}
			else
			{
				lock_car.SetActive(true);
				lock_text_pannel.SetActive(true);
			}
		}
		else if(carselected==2)
		{
			if(PlayerPrefs.GetInt("carunlock2") == 2)
			{
                watch_Vid1.SetActive(false);
                watch_Vid.SetActive(false);
				lock_car.SetActive(false);
				lock_text_pannel.SetActive(false);
				
			}
			else
			{
				lock_car.SetActive(true);
				lock_text_pannel.SetActive(true);
			}
		}

	
	}


    /// <summary>
    /// Loads scene 4 without setting lvl or lvlfree.
    /// </summary>
    public void testScene()
    {
        Application.LoadLevel(4);
    }



	/// <summary>
	/// Only requests the rewarded ad. The unlock is written by rewardedvideo for whichever car
	/// carselected points to at that time.
	/// </summary>
	public void VideoToUnlockBus()
	{
		AdsManager.Instance.rewardedbus();
	}

	/// <summary>
	/// Car 0 has no key, so nothing is written for it.
	/// </summary>
	public void rewardedvideo()
	{

		if(carselected ==1)
		{
			PlayerPrefs.SetInt("carunlock1" , 1);
		}
		else if(carselected ==2)
		{
			PlayerPrefs.SetInt("carunlock2" , 2);
		}
	}
	/// <summary>
	/// The two checks first set lock visuals for the car being left, and the next Update redoes
	/// them from the unlock keys. The index then wraps: with 3 cars, 2 becomes 0.
	/// </summary>
	public void showNext()
	{
		if(carselected==1)
		{
			lock_car.SetActive(false);
			watch_Vid.SetActive(false);
            watch_Vid1.SetActive(false);
			lock_text_pannel.SetActive(false);
		}
		else
		{
			lock_car.SetActive(true);
			lock_text_pannel.SetActive(true);
		}
		if(carselected==2)
		{
			lock_car.SetActive(false);
			watch_Vid.SetActive(false);
            watch_Vid1.SetActive(false);
			lock_text_pannel.SetActive(false);
		}
		else
		{
			lock_car.SetActive(true);
			lock_text_pannel.SetActive(true);
		}
		carselected++;
		if(carselected >=cars.Length )
		{
			carselected=0;
		}
		for(int i=0;i<=cars.Length-1;i++)
		{
			// Index 5 is skipped, so with six or more cars that model stays active once it has
			// been shown.
			if(i!=5)
			{
				cars[i].SetActive(false);
			}

		}
			cars[carselected].SetActive(true);
		
	}


	/// <summary>
	/// Steps back and wraps below zero to the last car: from 0 with 3 cars the index becomes 2.
	/// </summary>
	public void showPrevious()
	{
		if(carselected==1)
		{
			lock_car.SetActive(false);
			watch_Vid.SetActive(false);
			lock_text_pannel.SetActive(false);
		}
		else
		{
			lock_car.SetActive(true);
			watch_Vid.SetActive(true);
			lock_text_pannel.SetActive(true);
		}
		if(carselected==2)
		{
			lock_car.SetActive(false);
			watch_Vid.SetActive(false);
			lock_text_pannel.SetActive(false);
		}
		else
		{
			lock_car.SetActive(true);
			watch_Vid.SetActive(true);
			lock_text_pannel.SetActive(true);
		}
		carselected--;
		if(carselected <0 )
		{
			carselected = cars.Length-1;
		}
		for(int i=0;i<=cars.Length-1;i++)
		{
			if(i!=5)
			{
				cars[i].SetActive(false);
			}
			
		}
		
		cars[carselected].SetActive(true);
	
	}


	/// <summary>
	/// Opens the showroom from the main menu.
	/// </summary>
	public void Play()
	{
		MainMenu.SetActive(false);
		ShowRoom.SetActive(true);
		LevelsPanne.SetActive(false);
	}

	/// <summary>
	/// Hides the menu panels, shows the yes/no quit prompt and notifies AdsManager.
	/// </summary>
	public void Quite()
	{
		MainMenu.SetActive(false);
		ShowRoom.SetActive(false);
		LevelsPanne.SetActive(false);
		GameMode.SetActive(false);
		Quiteyes_no.SetActive(true);
		AdsManager.Instance.LevelpausedandQuit();
	}

	/// <summary>
	/// Flips the setting and writes the same music key that Start reads. AudioListener.pause mutes
	/// or resumes all audio.
	/// </summary>
	public void sound()
	{
		IsmusicOn=!IsmusicOn;
		if(IsmusicOn)
		{
			SoundOFF.SetActive(false);
			SoundON.SetActive(true);
			PlayerPrefs.SetInt("music" , 0);
			AudioListener.pause= false;
		}
		else
		{
			SoundOFF.SetActive(true);
			SoundON.SetActive(false);
			PlayerPrefs.SetInt("music" , 1);
			AudioListener.pause=true;
		}
	}

	/// <summary>
	/// This and the promotion buttons below each open a fixed store page with Application.OpenURL.
	/// </summary>
	public void RateUsButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mountain.bus.driving.hill.climbing");
	}
	public void MoreButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void pro_1_desitruck()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pak.china.logistic.truck.cpec.simulation.game");
	}

	public void pro_2_shooter()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gang.war.shooter.contract.killer");
	}

	public void pro_3_cargotruck()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.cargo.monster.driving.simulator");
	}

	public void pro_4_armytransport()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.us.transportation.realdrive.army.duty");
	}

	public void orange_train()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.orange.train.driving.simulator");
	}

	public void china_logistic()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pak.china.logistic.truck.cpec.simulation.game");
	}

	/// <summary>
	/// Application.Quit does nothing inside the editor.
	/// </summary>
	public void Yes()
	{
		Application.Quit();
	}

	public void No()
	{
		MainMenu.SetActive(true);
		ShowRoom.SetActive(false);
		LevelsPanne.SetActive(false);
		Quiteyes_no.SetActive(false);

	}


	/// <summary>
	/// Saves the showroom choice under CarSelected so it persists across scene loads, then opens
	/// mode selection.
	/// </summary>
	public void Gamemode()
	{
		PlayerPrefs.SetInt("CarSelected" , carselected );
		MainMenu.SetActive(false);
		ShowRoom.SetActive(false);
		LevelsPanne.SetActive(false);
		GameMode.SetActive(true);

	}

	/// <summary>
	/// Setting selectedmode to 1 lets Update reopen this panel after GamePlayManager.isNext.
	/// </summary>
	public void LevelPanel()
	{
		selectedmode= 1;
		MainMenu.SetActive(false);
		ShowRoom.SetActive(false);
		GameMode.SetActive(false);
		LevelsPanne.SetActive(true);
    }

    /// <summary>
    /// Mode 2 pairs with GamePlayManager.isNextfree in Update.
    /// </summary>
    public void lvlselectionfree()
    {
        selectedmode = 2;
        MainMenu.SetActive(false);
        ShowRoom.SetActive(false);
        GameMode.SetActive(false);
        levelselectionfree.SetActive(true);
    }

	public void backcar2main()
	{
		MainMenu.SetActive(true);
		ShowRoom.SetActive(false);
		LevelsPanne.SetActive(false);
	}

	/// <summary>
	/// Each back button hides the current panel and shows the previous one. Note that backlevel2car
	/// shows GameMode, not the showroom.
	/// </summary>
	public void backGamemode2car()
	{
		MainMenu.SetActive(false);
		ShowRoom.SetActive(true);
		GameMode.SetActive(false);
		LevelsPanne.SetActive(false);
	}

	public void backlevel2car()
	{
		MainMenu.SetActive(false);
		ShowRoom.SetActive(false);
		GameMode.SetActive(true);
		LevelsPanne.SetActive(false);
	}

    public void backlevel2mode()
    {
        MainMenu.SetActive(false);
        ShowRoom.SetActive(false);
        GameMode.SetActive(true);
        levelselectionfree.SetActive(false);
    }



	/// <summary>
	/// Each loadlevelN sets the static lvl to N before loading scene 2, so the value is still there
	/// for the gameplay scripts. Code after LoadLevel in the same method still runs, including the
	/// interstitial call.
	/// </summary>
	public void loadlevel1()
	{
		lvl=1;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel2()
	{
		lvl=2;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel3()
	{
		lvl=3;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel4()
	{
		lvl=4;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel5()
	{
		lvl=5;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel6()
	{
		lvl=6;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel7()
	{
		lvl=7;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel8()
	{
		lvl=8;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel9()
	{
		lvl=9;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void loadlevel10()
	{
		lvl=10;
		Loading.SetActive(true);
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}



    /// <summary>
    /// The a-suffixed loaders set lvlfree instead of lvl and load scene 3. There, endfreez and
    /// endfreezfreeTime save progress under levelsfree.
    /// </summary>
    public void loadlevel1a ()
    {
        lvlfree = 1;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel2a()
    {
        lvlfree = 2;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel3a()
    {
        lvlfree = 3;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel4a()
    {
        lvlfree = 4;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel5a()
    {
        lvlfree = 5;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel6a()
    {
        lvlfree = 6;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel7a()
    {
        lvlfree = 7;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel8a()
    {
        lvlfree = 8;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel9a()
    {
        lvlfree = 9;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
    public void loadlevel10a()
    {
        lvlfree = 10;
        Loading.SetActive(true);
        Application.LoadLevel(3);
        AdsManager.Instance.ShowInterstitail();
    }
	// showroom buttons

	public void CrazyCargo ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.cargo.monster.driving.simulator");
	}


	/// <summary>
	/// Showroom promotion buttons, each opening one store page.
	/// </summary>
	public void HillCoachBus ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.coach.bus.simulator.winter.tour.mad.drive");
	}

	public void MegaCoachBus ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mega.coach.bus.parking");
	}

	public void OffraodMetroBus ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.modern.metro.bus.crazy.simulator.drive");
	}

	public void TukTukAuto ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tuktuk.rickshaw.parking.challange.game");
	}

	/// <summary>
	/// This page is the same one opened by pro_4_armytransport.
	/// </summary>
	public void USArmyRealDriver ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.us.transportation.realdrive.army.duty");
	}
	
}
