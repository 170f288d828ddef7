/*
 * Runs one play session. On start it shows the level object picked for the current mode and, for
 * timed levels, sets a countdown. Each frame it drains that timer, refreshes the coin and time
 * texts, and watches for completion or timeout. UI buttons call its public methods to pause,
 * resume, restart, rate or leave. Leaving loads scene index 1, and static flags such as isNext
 * stay set for that scene to read. The pause, fail and complete paths mute audio, and the music
 * check in Update only unmutes while the HUD is up and no game-over panel is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class GamePlayManager : MonoBehaviour {

    public bool isCmplt;
    public bool  sit;
    
    public GameObject Hud;
    public GameObject GameOver;
    public GameObject Levelcomplete;
    public GameObject GamePause;
    public GameObject RateUs_panel;

    public static float Timeleft;
    public Text Tmr;
    public bool timer;
    public Text TotalCoins;

    public static bool isNext = false;
    public static bool gameover = false;
    public static bool iscomplete = false;
    public static bool isNextfree = false;
    public static int camselected;
    public Text failedtext;

    public GameObject [] lvls;
    public GameObject[] freelvls;


    /// <summary>
    /// Set in Awake, so Instance points at the manager that woke most recently.
    /// </summary>
    private static GamePlayManager instance = null;
    public static GamePlayManager Instance
    {
        get
        {
            return instance;
        }
        set
        {
            instance = value;
        }
    }
	// Use this for initialization
    void Awake()
    {
        Instance = this;
    }
	void Start () {
        if (uiManager.selectedmode==1)
        {
            // Only the entry at index lvl-1 stays active, so level 1 maps to lvls[0]. A lvl
            // outside the array leaves every level hidden.
            for (int i = 0; i < lvls.Length; i++)
            {
                if (i == uiManager.lvl-1)
                {
                    lvls[i].SetActive(true);
                    print(i);
                }
                else
                {
                    lvls[i].SetActive(false);
                }
            }
        }

        if (uiManager.selectedmode==2)
        {
            for (int i = 0; i < freelvls.Length; i++)
            {
                if (i == uiManager.lvlfree - 1)
                {
                    freelvls[i].SetActive(true);
                }
                else
                {
                    freelvls[i].SetActive(false);
                }
            }

        }


        // These statics outlive scene loads, so each session clears them here, including after a
        // Restart reload.
        gameover = false;
        iscomplete = false;
        camselected = 0;
        isCmplt = false;

        // Timed mode sets the countdown from the level number. A level outside 1 to 10 keeps
        // whatever Timeleft the previous session left.
        if (uiManager.selectedmode == 1)
        {
            timer = true;
            if (uiManager.lvl == 1)
            {
                Timeleft = 75;
            }
            else if(uiManager.lvl == 2)
            {
                Timeleft = 90;
            }
           else if(uiManager.lvl == 3)
            {
                Timeleft = 100;
            }
            else if (uiManager.lvl == 4)
            {
                Timeleft = 100;
            }
            else if (uiManager.lvl == 5)
            {
                Timeleft = 75;
            }
            else if (uiManager.lvl == 6)
            {
                Timeleft = 90;
            }
            else if (uiManager.lvl == 7)
            {
                Timeleft = 80;
            }
            else if (uiManager.lvl == 8)
            {
                Timeleft = 95;
            }
            else if (uiManager.lvl == 9)
            {
                Timeleft = 80;
            }
            else if (uiManager.lvl == 10)
            {
                Timeleft = 100;
            }



        }
        else if (uiManager.selectedmode == 2)
        {
            timer = false;
        }


    }
	
	// Update is called once per frame
    bool checkTime = true;
    void Update()
    {
        print(" selectedmode  " + uiManager.selectedmode);


        if (Input.GetKeyDown(KeyCode.O)) // Level Complete
        {

            iscomplete = true;



        }




        // Clearing the flag after handling makes the complete path run once each time it is set,
        // whether by the O key or by another script.
        if (iscomplete) { AdsManager.Instance.levelfailedandcomplete(); LevelComplete(); iscomplete = false; }



        TotalCoins.text = PlayerPrefs.GetInt("EarnCoins").ToString();


        // This 1/8 drain runs every frame, and the one below only while time is positive. A
        // running countdown therefore falls 1.125 per second, so level 1's 75 reaches zero after
        // about 66.7 seconds. Both drains use deltaTime, so the near-zero timeScale set by pause
        // stalls them.
        Timeleft -= Time.deltaTime / 8f;
        Tmr.text = Timeleft.ToString("00");

        if (Timeleft > 0)
        {
            Timeleft -= Time.deltaTime;
            Tmr.text = Timeleft.ToString("00");

        }


        if (uiManager.selectedmode == 1)
        {
            // Runs once when time drops below zero, and not once the level is over (Hud hidden);
            // free mode clears timer.
            if ((Timeleft < 0) && timer && checkTime && Hud.activeSelf)
            {
                GameOver.SetActive(true);
                AdsManager.Instance.levelfailedandcomplete();
                failedtext.text = "Timer is 0";

               
                print("Outer Check Time");
                if (checkTime)
                {
                    print("Inere Check time");
                    checkTime = false;
                }
                print("Time Khattam");


            }
        }

       
        // A missing music key reads as 0, meaning sound on. Sound is let on only while the level
        // runs, so the pause, complete and fail handlers keep AudioListener.pause.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            uiManager.IsmusicOn = true;
            if (Hud.activeSelf && !GameOver.activeSelf) AudioListener.pause = false;

      
        }
        else
        {
            uiManager.IsmusicOn = false;
            AudioListener.pause = true;


      

        }
    }



    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
    }

    /// <summary>
    /// Fail path for other scripts. Unlike the trigger scripts, it leaves timeScale and the HUD as
    /// they are.
    /// </summary>
    public void Gameover() {
        GameOver.SetActive(true); 
     failedtext.text = "GameOver Called in GamePlay";
       AdsManager.Instance.levelfailedandcomplete();


         AudioListener.pause = true;
         
    }

    public void rate_us()
    {
        RateUs_panel.SetActive(true);
    }

    public void yesrate()
    {
        RateUs();
    }

    /// <summary>
    /// Declining the rating finishes what LevelComplete held back on levels 3, 6 and 9 by showing
    /// the complete panel.
    /// </summary>
    public void no_rate()
    {
        RateUs_panel.SetActive(false);
        Levelcomplete.SetActive(true);
    }

    public void LevelComplete() {

        print("ca;;ed");
        // On levels 3, 6 and 9 the rate panel replaces the complete panel and isCmplt stays false.
        // The complete panel then comes from no_rate.
        if (uiManager.lvl == 3 || uiManager.lvl == 6 || uiManager.lvl == 9)
        {

            RateUs_panel.SetActive(true);
            AudioListener.pause= true;
            Hud.SetActive(false);
        }
        else
        {
            Hud.SetActive(false);
            Levelcomplete.SetActive(true);

            isCmplt = true;
            AudioListener.pause= true;
        }

      
    }
      
    

  

    public void pause()
    {
        GamePause.SetActive(true);
        Debug.Log("Pause is Pressed");

        // A tiny scale rather than zero, so time-scaled motion and the countdown all but stop.
        // Resume, Restart and the scene-leaving methods set it back to 1.
        Time.timeScale = 0.00001f;

        AudioListener.pause = true;

        Hud.SetActive(false);

        AdsManager.Instance.LevelpausedandQuit();
    }

    public void Resume()
    {
       
        Hud.SetActive(true);


        GamePause.SetActive(false);

        Time.timeScale = 1f;

        AudioListener.pause = false;
    }

    public void Restart() {

        Time.timeScale = 1f;

        // Reloading the current scene runs Start again, which resets the statics and the timer.
        Application.LoadLevel(Application.loadedLevel);

        AudioListener.pause = false;
    }

    public void Mainmenu() {

        AdsManager.Instance.ShowInterstitail();
        Time.timeScale = 1f;

        Application.LoadLevel(1);
    }

    /// <summary>
    /// The flag is static, so it is still set when scene index 1 loads.
    /// </summary>
    public void Next() {

        isNext = true;
         Application.LoadLevel(1);
         Time.timeScale = 1f;
    }


    public void isNextfreelevel()
    {
        isNextfree = true;
        Application.LoadLevel(1);
        Time.timeScale = 1f;
    }

    public void CrazyCargo()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
    }
    public void HillCoachBus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
    }

    public void MegaCoachBus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
    }
    public void OffraodMetroBus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
    }
    public void TukTukAuto()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefive");
    }
    public void USArmyRealDriver()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamesix");

    }








}
