/*
 * Drives the menus and mission flow from the single GameManager.mainstate value: button handlers
 * change that state, and Update turns the matching panel on and the others off. Mission1 to
 * Mission6 each select a zero-based CurrentLevel, show its preview image and briefing text, set
 * the target count, and enable Start only when the saved unlockedLevels count covers that index.
 * MissionComplete raises and saves that count when the highest unlocked mission is beaten, and
 * GameOver picks which result message to enable. PlayGame loads scene 2, while OnQuitInGame and
 * NextMission after the last mission load scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    private static GUIManager instance;

    /// <summary>
    /// Returns the component whose Awake ran most recently; it is null until a GUIManager has
    /// woken.
    /// </summary>
    public static GUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Receives the upper-cased briefing of the selected mission.
    /// </summary>
    public Text Instructiontext;

    public bool meKilled;
    /// <summary>
    /// Within this class, enemRan and Killedpublic are read only by GameOver, where enemRan wins if
    /// both are set; with neither set, the task-completed object is shown.
    /// </summary>
    public bool enemRan;
    public bool Killedpublic;
    public bool Isplaying;
    /// <summary>
    /// Set by pause, options, restart, game over and mission complete, and cleared by resume and by
    /// leaving options; this class never reads it.
    /// </summary>
    public bool StopScene;
    public bool Inoptions;

    /// <summary>
    /// Count of playable missions, saved under the "UnlockedLevels" key; mission index i is
    /// playable when unlockedLevels &gt; i, so a value of 1 opens only the first.
    /// </summary>
    public int unlockedLevels;
    /// <summary>
    /// Zero-based index of the selected mission, 0 to 5, and also the index into Levelsimages,
    /// which therefore needs at least six entries.
    /// </summary>
    public int CurrentLevel;
    public GameObject[] Levelsimages;
    public GameObject LoadingImg;

    public GameObject zoomManager;
    public GameObject Zoomimg;
    public GameObject comingSoon;
    public GameObject HeadShotmsg;
    public GameObject mainMenuObj;
    public GameObject gameHUDObj;
    public GameObject pauseObj;
    public GameObject missionselectionObj;
    public GameObject gameOverObj;
    public GameObject OptionsObj;
    public GameObject quitObj;
    public GameObject MissioncompleteObj;
    public GameObject zoomBtn;
    public GameObject LoadObj;
    public GameObject ShotCrowd;
    public GameObject GotKilled;
    public GameObject TargetRan;
    public GameObject EnemTaskCompleted;

    public GameObject NextBtn;
    public GameObject PrevBtn;
    public GameObject StartBtn;
    public GameObject unlockText;

    /// <summary>
    /// Target count for the selected mission, written by the Mission methods: 1, 1, 1, 2, 3 and 6
    /// for indices 0 to 5.
    /// </summary>
    public int enemiesnumber;
    private int unlocking = 0;
    private int k;

    private void Awake()
    {
        // Assigning the singleton in Awake, which runs before any Start in the scene, lets other
        // scripts use Instance from their own Start methods.
        instance = this;
        // Time.timeScale is global and survives scene loads, so any time scale left by earlier
        // code is put back to normal here.
        Time.timeScale = 1;
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
    void Start()
    {
        // Loads saved progress; when nothing is saved, the default of 1 leaves only mission index
        // 0 unlocked.
        unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);
        CurrentLevel = 0;
    }
    public void PlayGame()
    {
        Application.LoadLevel(2);
        LoadingImg.SetActive(true);
    }
    /// <summary>
    /// Steps the selection one mission forward by calling the Mission method for CurrentLevel + 1.
    /// Leaving index 0 brings back the Previous arrow, arriving at index 5 hides Next, and at index
    /// 5 nothing happens.
    /// </summary>
    public void rightArrowCLick()
    {
        SoundManager.Instance.onButtonClick();
        if (CurrentLevel == 0)
        {
            PrevBtn.SetActive(true);
            NextBtn.SetActive(true);
            Mission2();
        }
        else if (CurrentLevel == 1)
        {
            Mission3();
        }
        else if (CurrentLevel == 2)
        {
            Mission4();

        }
        else if (CurrentLevel == 3)
        {
            Mission5();

        }
        else if (CurrentLevel == 4)
        {
            Mission6();
            NextBtn.SetActive(false);

        }
    }
    /// <summary>
    /// Mirror of rightArrowCLick. It steps back one mission, re-shows Next when leaving index 5,
    /// and hides Previous on arriving at index 0; at index 0 it does nothing.
    /// </summary>
    public void leftArrowCLick()
    {
        SoundManager.Instance.onButtonClick();
        if (CurrentLevel == 5)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(true);

            Mission5();
        }
        else if (CurrentLevel == 4)
        {
            Mission4();
        }
        else if (CurrentLevel == 3)
        {
            Mission3();

        }
        else if (CurrentLevel == 2)
        {
            Mission2();

        }
        else if (CurrentLevel == 1)
        {
            Mission1();
            PrevBtn.SetActive(false);
        }

    }
    /// <summary>
    /// Mission1 to Mission6 share the same steps with their own index, text and target count:
    /// select the index, enable Start or the locked notice, hide every preview, then show the one
    /// at CurrentLevel. For example, with unlockedLevels 2, Mission2 sets index 1 and 2 &gt; 1
    /// enables Start, while Mission3 sets index 2, fails the test and shows unlockText.
    /// </summary>
    public void Mission1()
    {
        CurrentLevel = 0;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }
        // Every preview is hidden first, so only the selected one stays visible whichever mission
        // was shown before.
        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "carl is a street criminal wanted for multiple theft and killigs charges. he's spotted near the east edge of city, spot and kill him before he makes another move".ToUpper();
        enemiesnumber = 1;
    }
    public void Mission2()
    {
        CurrentLevel = 1;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }
        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "John is a spy who performs duty for the terrorist wing of the country. he's coming towards the telephone booth to leak some very sensitive info on call, spot and kill him! ".ToUpper();
        enemiesnumber = 1;
    }
    public void Mission3()
    {
        CurrentLevel = 2;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }

        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "As a retaliation terrorists have sent this suicide bomber to attack in the city centre, identify and kill him before he reaches and blasts at the city centre".ToUpper();
        enemiesnumber = 1;
    }
    public void Mission4()
    {
        CurrentLevel = 3;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }

        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "these twin kidnappers are highly wanted for some serious charges against them, they have planned another girl abduction. Kill them both before they disappear.".ToUpper();
        enemiesnumber = 2;
    }
    public void Mission5()
    {
        CurrentLevel = 4;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }

        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "these 3 contract killers are appointed to kill a famous public figure who is carrying out a rally against some illegal activities going around in the city. kill them before they kill her!".ToUpper();
        enemiesnumber = 3;
    }
    public void Mission6()
    {
        CurrentLevel = 5;
        if (unlockedLevels > CurrentLevel)
        {
            StartBtn.SetActive(true);
            unlockText.SetActive(false);
        }
        else
        {
            StartBtn.SetActive(false);
            unlockText.SetActive(true);
        }

        for (int i = 0; i < Levelsimages.Length; i++)
        {
            Levelsimages[i].SetActive(false);
        }
        Levelsimages[CurrentLevel].SetActive(true);
        Instructiontext.text = "6 high profile target killers have been spotted at the midway city area, you are assigned to kill them all and clear the area before they react and shoot you!".ToUpper();
        enemiesnumber = 6;
    }
    /// <summary>
    /// Only changes state; Update then shows the HUD and hides the other panels on its next run.
    /// </summary>
    public void GameState()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
    public void ZoomManagerOn()
    {

        zoomManager.SetActive(true);
        // GetZoom is invoked by name half a second of scaled time after the zoom object is
        // enabled, so renaming GetZoom breaks this call.
        Invoke("GetZoom", 0.5f);
    }
    public void GetZoom()
    {
        zoommanager.Instance.GetPlayer();
    }
    // for options
    public void OnOptions()
    {
        SoundManager.Instance.onButtonClick();
        Inoptions = true;
        StopScene = true;
        // Opens options by state change alone; Update shows the options panel on its next run.
        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
    }
    public void BackinGame()
    {
        Inoptions = false;
        StopScene = false;
        // Leaves options straight into the GAME state, whereas Escape in options goes to MENU.
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
    public void MoreApps()
    {
        SoundManager.Instance.onButtonClick();
        // MoreApps and RateUs each open a fixed external store page after the click sound.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Game+Studio");
    }
    public void RateUs()
    {
        SoundManager.Instance.onButtonClick();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.allavia.sniper.shooting");
    }


    public void share()
    {
        SoundManager.Instance.onButtonClick();
    }

    void OnRight()
    {
        right.SetActive(true);
    }

    void OnLeft()
    {
        left.SetActive(true);
    }

    public GameObject left;
    public GameObject right;


    public void onShoot()
    {
        // Forwards to the shared gun component; GunHanddle.instance must be set before this button
        // is pressed.
        GunHanddle.instance.Shoot();
    }
    // for quit
    public void OnQuit()
    {
        SoundManager.Instance.onButtonClick();
        // Only changes state; the QUIT branch of Update then shows the quit dialog over the main
        // menu and requests an interstitial ad.
        GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
    }

    public void QuitYes()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
    public void QuitNo()
    {
        SoundManager.Instance.onButtonClick();
        // quitObj is hidden here because the QUIT branch left mainMenuObj active, and Update's
        // MENU branch runs only while the menu is hidden, so it will not remove the dialog.
        quitObj.SetActive(false);
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        Time.timeScale = 1;
    }
    public void OnQuitInGame()
    {
        SoundManager.Instance.onButtonClick();
        Time.timeScale = 1;
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        LoadingImg.SetActive(true);
        Application.LoadLevel(1);
    }
    public void OnRestart()
    {

        SoundManager.Instance.onButtonClick();
        StopScene = true;
        Time.timeScale = 1;
        // Reloads the current scene by its own index. The scrollbar reset below still needs
        // zoommanager.Instance to exist; only its Slider is checked for null.
        Application.LoadLevel(Application.loadedLevel);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        if (zoommanager.Instance.Slider != null)
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0;
        }
    }
    public void OnResume()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
        StopScene = false;
    }
    /// <summary>
    /// Sets PAUSE without changing Time.timeScale, then asks AdPlugin to run its interstitial
    /// method by name after 0.5 seconds.
    /// </summary>
    public void OnPause()
    {
        SoundManager.Instance.onButtonClick();
        StopScene = true;
        Debug.Log("IN PAUSE");
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        AdPlugin.Instance.Invoke("HeyZapShowInterstitial", 0.5f);

    }
    //GameOver
    public void GameOver()
    {
        // Stops s1[3], enters GAMEOVER and enables one of TargetRan, ShotCrowd or
        // EnemTaskCompleted. In the first two cases EnemTaskCompleted keeps whatever state it
        // already had.
        SoundManager.Instance.s1[3].Stop();
        Debug.Log("GAmeOverCalling");
        StopScene = true;
        GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
        if (enemRan == true)
        {
            TargetRan.SetActive(true);
            ShotCrowd.SetActive(false);
        }
        else if (Killedpublic == true)
        {
            TargetRan.SetActive(false);
            ShotCrowd.SetActive(true);
        }
        else
        {
            TargetRan.SetActive(false);
            ShotCrowd.SetActive(false);
            EnemTaskCompleted.SetActive(true);
        }
        if (zoommanager.Instance.Slider != null)
        {
            // Returns the zoom scrollbar to 0, so it starts from there the next time it is used.
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0;
        }

        AdPlugin.Instance.Invoke("HeyZapShowInterstitial", 0.5f);
    }
    public void GunSwitch()
    {
        GunHanddle.instance.SwitchGun();
    }
    // mission complete
    public void MissionComplete()
    {
        SoundManager.Instance.s1[3].Stop();
        zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0;
        StopScene = true;
        // Progress grows only when the beaten mission is the highest unlocked one. With
        // unlockedLevels 3, finishing index 2 raises it to 4 and saves it, while replaying index 0
        // or 1 changes nothing.
        if (CurrentLevel == unlockedLevels - 1)
        {
            unlockedLevels++;
            PlayerPrefs.SetInt("UnlockedLevels", unlockedLevels);
        }
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
        AdPlugin.Instance.Invoke("HeyZapShowInterstitial", 0.5f);
    }
    /// <summary>
    /// Returns to mission selection with the following mission preselected and sets the arrows as
    /// rightArrowCLick would. After the last mission, index 5, it loads scene 1 instead and
    /// switches to the menu state.
    /// </summary>
    public void NextMission()
    {
        SoundManager.Instance.onButtonClick();
        Time.timeScale = 1;
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONSELECTION;
        if (CurrentLevel == 0)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(true);
            Mission2();
        }
        else if (CurrentLevel == 1)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(true);

            Mission3();
        }
        else if (CurrentLevel == 2)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(true);

            Mission4();
        }
        else if (CurrentLevel == 3)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(true);

            Mission5();
        }
        else if (CurrentLevel == 4)
        {
            NextBtn.SetActive(false);
            PrevBtn.SetActive(true);

            Mission6();
        }
        else if (CurrentLevel == 5)
        {
            Application.LoadLevel(1);
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
            LoadingImg.SetActive(true);
        }

    }
    /// <summary>
    /// Opens mission selection on the first mission, with only the Next arrow visible.
    /// </summary>
    public void OnPlayInMenu()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONSELECTION;
        Mission1();
        PrevBtn.SetActive(false);
        NextBtn.SetActive(true);
    }

    /// <summary>
    /// Starts play from the selection screen by state alone; no scene is loaded here.
    /// </summary>
    public void StartLevel()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;

    }
    public void BackTOMenu()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        // Same reason as in QuitNo: the MENU branch of Update will not hide the quit dialog while
        // the main menu is already active.
        quitObj.SetActive(false);
    }
    public void MsgDeactive()
    {

    }

    void Update()
    {

        // Escape is handled in one else-if chain, so a single press moves one step. Separate ifs
        // would let MENU go to QUIT and straight back to MENU within the same frame.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
            // Quit on backarrow pressed in Main Menu
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {

            Debug.Log("ingame");
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            // OnPause sets PAUSE again and adds the click sound and the delayed ad request.
            OnPause();


        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
            // back arrow pressed from Options goes back to Main Menu

        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MISSIONSELECTION)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }


        // Most branches run only while their own panel is still hidden, so their SetActive calls
        // happen once per state change. PAUSE and GAMEOVER have no such guard and reapply their
        // panels every frame.
        if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(true);
            missionselectionObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONSELECTION && !missionselectionObj.activeSelf)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            missionselectionObj.SetActive(true);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf)
        {
            Debug.Log("Enetring times");
            gameHUDObj.SetActive(true);
            mainMenuObj.SetActive(false);
            missionselectionObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(true);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(true);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && !MissioncompleteObj.activeSelf)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            MissioncompleteObj.SetActive(true);
            pauseObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(true);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
        {
            // The main menu stays visible behind the quit dialog. The guard on quitObj makes the
            // interstitial request fire once per entry into QUIT rather than every frame.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(true);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            AdPlugin.Instance.HeyZapShowInterstitial();
            quitObj.SetActive(true);

        }

    }

}
