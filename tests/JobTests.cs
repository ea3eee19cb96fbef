// One short test for each job in the scope, through the start's boot, scenes and input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using States = GameManager.MainStates;

public class JobTests : Game
{
    [Fact]
    public void Boot_keeps_managers_and_ui_across_loads_and_opens_the_menu()
    {
        // A fresh boot with cleared settings lands on the menu with one mission unlocked.
        Assert.Equal(States.MENU, State);
        Assert.True(Gui.mainMenuObj.activeSelf);
        Assert.Equal(1, Gui.unlockedLevels);
        // A further object given DontDestroy after boot is gone within 0.1 s; the stub's ==
        // reports a destroyed object as null.
        GameObject third = new GameObject("Third");
        third.AddComponent<DontDestroy>();
        Scenes.Wait(0.1f);
        Assert.True(third == null);
        // The GUIManager from the boot must still be alive after level 2 loads, as must the
        // canvas.
        GUIManager before = Gui;
        Play("PlayGame");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(before == null || Scenes.Canvas == null);
    }

    [Fact]
    public void Mission_selection_shows_six_briefings_and_escape_goes_back()
    {
        // Expected target counts for missions 1 to 6, indexed by the briefing shown.
        int[] targets = { 1, 1, 1, 2, 3, 6 };
        Play("OnPlayInMenu");
        for (int mission = 0; mission < 6; mission++)
        {
            // Entering selection shows the first briefing; each later one takes a right-arrow
            // click.
            if (mission > 0)
            {
                Play("rightArrowCLick");
            }
            Assert.Equal(States.MISSIONSELECTION, State);
            Assert.Equal(targets[mission], Gui.enemiesnumber);
            Assert.Equal(Gui.Instructiontext.text.ToUpper(), Gui.Instructiontext.text);
            // Exactly the current mission's picture is visible out of the six.
            Assert.Equal(new[] { mission }, Enumerable.Range(0, 6).Where(i => Gui.Levelsimages[i].activeSelf));
            // Only mission 1 is unlocked, so the start button shows on it alone and the lock text
            // on every other.
            Assert.Equal(mission == 0, Gui.StartBtn.activeSelf);
            Assert.Equal(mission > 0, Gui.unlockText.activeSelf);
            Assert.Equal(mission > 0, Gui.PrevBtn.activeSelf);
            Assert.Equal(mission < 5, Gui.NextBtn.activeSelf);
        }
        // Five left clicks walk from the sixth briefing back to the first, where the previous
        // button hides.
        Play("leftArrowCLick", "leftArrowCLick", "leftArrowCLick", "leftArrowCLick", "leftArrowCLick");
        Assert.Equal(0, Gui.CurrentLevel);
        Assert.False(Gui.PrevBtn.activeSelf);
        Play("Escape");
        Assert.Equal(States.MENU, State);
        Assert.True(Gui.mainMenuObj.activeSelf);
    }

    [Fact]
    public void Playing_a_mission_loads_its_level()
    {
        // Four missions unlocked and three right clicks select index 3, mission 4, whose scene
        // object and target count of 2 the load must match.
        PlayerPrefs.SetInt("UnlockedLevels", 4);
        Scenes.Boot();
        Play("OnPlayInMenu", "rightArrowCLick", "rightArrowCLick", "rightArrowCLick");
        // Sound 3 is started here so that the load can be seen to stop it.
        Sounds[3].Play();
        Gui.PlayGame();
        // The loading image shows right after the call and is hidden once the 0.1 s wait has let
        // the load run.
        Assert.True(Gui.LoadingImg.activeSelf);
        Scenes.Wait(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 6).Where(i => levelManager.Instance.levelsinScene[i].activeSelf));
        Assert.Equal(2, levelManager.Instance.enemiesNum);
        Assert.Equal(States.GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf);
        Assert.False(Gui.LoadingImg.activeSelf);
        Assert.False(Sounds[3].isPlaying);
    }

    [Fact]
    public void Scope_opens_zooms_by_quarters_and_closes()
    {
        StartMission(1);
        // Opening the scope hides its button and shows the slider at 0.2 with a field of view of
        // 40; 0.6 gives 20 and 0.1 closes the scope again.
        Play("ZoomManagerOn", "ZoomBtn");
        Assert.False(Gui.zoomBtn.activeSelf);
        Assert.True(zoommanager.Instance.Slider.activeSelf);
        Assert.Equal(0.2f, zoommanager.Instance.Slider.GetComponent<Scrollbar>().value);
        Assert.True(Gui.Zoomimg.activeSelf);
        Assert.Equal(40, FieldOfView);
        Play("scope 0.6");
        Assert.Equal(20, FieldOfView);
        Play("scope 0.1");
        Assert.False(Gui.Zoomimg.activeSelf);
        Assert.True(Gui.zoomBtn.activeSelf);
        Assert.False(zoommanager.Instance.Slider.activeSelf);
    }

    [Fact]
    public void A_shot_kills_an_unarmed_target_and_alerts_everyone()
    {
        StartMission(1);
        Scenes.Wait(10);
        Shoot("Carl");
        Enemies carl = Find<Enemies>("Carl");
        Assert.True(carl.isDead);
        // A dead target loses its tag, and the first kill sets CallOnce, puts Ann into crowd state
        // 4 and starts sound 3.
        Assert.Equal("Untagged", carl.gameObject.tag);
        Assert.True(levelManager.Instance.CallOnce);
        Assert.Equal(4, Anim("Ann", "CrowdState"));
        Assert.True(Sounds[3].isPlaying);
        // Past her first waypoint, she runs on to the next one.
        float x = Find<Crowd>("Ann").transform.position.x;
        Scenes.Wait(1);
        Assert.True(Find<Crowd>("Ann").transform.position.x > x);
    }

    [Fact]
    public void Killing_every_target_completes_the_mission_and_unlocks_the_next()
    {
        StartMission(1);
        Shoot("Carl");
        // The mission ends between 1.8 and 2.1 s after the last kill, not at once.
        Scenes.Wait(1.8f);
        Assert.Equal(States.GAME, State);
        Scenes.Wait(0.3f);
        Assert.Equal(States.MISSIONCOMPLETE, State);
        Assert.True(Gui.MissioncompleteObj.activeSelf);
        // Finishing mission 1 saves 2 as the unlocked count, which the start button on the next
        // briefing then reflects.
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels", 1));
        Play("NextMission");
        Assert.Equal(States.MISSIONSELECTION, State);
        Assert.Equal(1, Gui.CurrentLevel);
        Assert.True(Gui.StartBtn.activeSelf);
    }

    [Fact]
    public void A_target_escaping_fails_the_mission()
    {
        StartMission(1);
        Shoot("PoliceLight");
        Assert.False(Find<Enemies>("Carl").isDead);
        // With Carl alive, the failure comes between 18.5 and 20.5 s after the shot, with the
        // TargetRan panel.
        Scenes.Wait(18.5f);
        Assert.Equal(States.GAME, State);
        Scenes.Wait(2);
        Assert.Equal(States.GAMEOVER, State);
        Assert.True(Gui.gameOverObj.activeSelf);
        Assert.True(Gui.TargetRan.activeSelf);
    }

    [Fact]
    public void The_level_counts_down_and_ends_when_time_runs_out()
    {
        StartMission(1);
        Scenes.Wait(1);
        // After 1 s the display reads 00:43, so the level starts at 44 s; at 44 s elapsed the game
        // still runs, at 45 it is over.
        Assert.Equal("00:43", levelManager.Instance.TimerText.text);
        Assert.Equal(43, levelManager.Instance.Seconds);
        Scenes.Wait(43);
        Assert.Equal(States.GAME, State);
        Scenes.Wait(1);
        Assert.Equal(States.GAMEOVER, State);
        Assert.Equal("00:00", levelManager.Instance.TimerText.text);
        // Time running out shows the EnemTaskCompleted panel, the one also seen in RuleTests when
        // a target finishes its task.
        Assert.True(Gui.EnemTaskCompleted.activeSelf);
        Assert.False(Gui.TargetRan.activeSelf || Gui.ShotCrowd.activeSelf);
    }

    [Fact]
    public void A_target_walks_its_waypoints_and_swaps_the_bag()
    {
        StartMission(1);
        Enemies carl = Find<Enemies>("Carl");
        // By 25 s Carl stands near x = 0 with bag1 shown and state 0; by 30 s the bags have
        // swapped, his state is 1 and he has walked on in +x.
        Scenes.Wait(25);
        float atBag = carl.transform.position.x;
        Assert.InRange(atBag, -1, 1);
        Assert.Equal(0, Anim("Carl", "EnemyState"));
        Assert.True(levelManager.Instance.bag1.activeSelf);
        Scenes.Wait(5);
        Assert.False(levelManager.Instance.bag1.activeSelf);
        Assert.True(levelManager.Instance.bag2.activeSelf);
        Assert.Equal(1, Anim("Carl", "EnemyState"));
        Assert.True(carl.transform.position.x > atBag);
    }

    [Fact]
    public void A_shot_passer_by_dies_and_fails_the_mission()
    {
        StartMission(1);
        // Ann's start position, to see her walking in +x within the first second.
        Vector3 start = Find<Crowd>("Ann").transform.position;
        Scenes.Wait(1);
        Assert.True(Find<Crowd>("Ann").transform.position.x > start.x);
        Assert.NotNull(Find<SkinnedMeshRenderer>("skin").material);
        Shoot("Ann");
        // A hit passer-by shows blood and crowd state 5; the mission fails between 2.2 and 2.5 s
        // later with the ShotCrowd panel.
        Assert.True(Find<Crowd>("Ann").blood.activeSelf);
        Assert.Equal(5, Anim("Ann", "CrowdState"));
        Scenes.Wait(2.2f);
        Assert.Equal(States.GAME, State);
        Scenes.Wait(0.3f);
        Assert.Equal(States.GAMEOVER, State);
        Assert.True(Gui.ShotCrowd.activeSelf);
    }

    [Fact]
    public void A_car_lets_its_enemy_out()
    {
        // In mission 6 the cab has stopped by 5.5 s with Enem still hidden; Enem appears by 7 s
        // and is in state 1 by 8 s.
        StartMission(6);
        Scenes.Wait(5.5f);
        Assert.True(Find<Movement>("Cab").StopTyre);
        Assert.False(levelManager.Instance.Enem.activeSelf);
        Scenes.Wait(1.5f);
        Assert.True(levelManager.Instance.Enem.activeSelf);
        Scenes.Wait(1);
        Assert.Equal(1, Anim("Enem", "EnemyState"));
    }

    [Fact]
    public void Switching_guns_shows_the_next_one()
    {
        StartMission(1);
        Guns guns = Find<Guns>("Player");
        // Gun 2 shows first, and each switch moves on in the cycle 2, 3, 1, 2.
        GameObject[] order = { guns.gun2, guns.gun3, guns.gun1, guns.gun2 };
        foreach (GameObject shown in order)
        {
            // Exactly one of the three guns is active at each step.
            Assert.Equal(new[] { shown }, new[] { guns.gun1, guns.gun2, guns.gun3 }.Where(g => g.activeSelf));
            Play("GunSwitch");
        }
    }

    [Fact]
    public void Pause_resume_restart_and_quit_to_menu()
    {
        StartMission(1);
        // Escape during play pauses; resume brings back the HUD.
        Play("Escape");
        Assert.Equal(States.PAUSE, State);
        Assert.True(Gui.pauseObj.activeSelf);
        Play("OnResume");
        Assert.Equal(States.GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf);
        // The level manager 3 s into the level; after OnRestart it is destroyed and the new one
        // has the full 44 s again.
        levelManager before = levelManager.Instance;
        Scenes.Wait(3);
        Play("OnRestart");
        Assert.True(before == null);
        Assert.Equal(44, (int)levelManager.Instance.timeforLevel);
        // Quitting from play loads level 1 into the menu with the loading image up, and the image
        // is gone within 0.9 s.
        Play("OnQuitInGame");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(States.MENU, State);
        Assert.True(Gui.LoadingImg.activeSelf);
        Scenes.Wait(0.9f);
        Assert.False(Gui.LoadingImg.activeSelf);
    }

    [Fact]
    public void Options_open_and_go_back()
    {
        StartMission(1);
        Play("OnOptions");
        Assert.Equal(States.OPTIONS, State);
        Assert.True(Gui.OptionsObj.activeSelf);
        Play("BackinGame");
        Assert.Equal(States.GAME, State);
        // Escape from options opened in play goes to the menu, not back to the game.
        Play("OnOptions", "Escape");
        Assert.Equal(States.MENU, State);
        Assert.True(Gui.mainMenuObj.activeSelf);
    }

    [Fact]
    public void Quit_dialog_opens_goes_back_and_quits()
    {
        Play("OnQuit");
        // The quit dialog opens over the menu, which stays active.
        Assert.True(Gui.quitObj.activeSelf && Gui.mainMenuObj.activeSelf);
        Play("QuitNo");
        Assert.Equal(States.MENU, State);
        Assert.False(Gui.quitObj.activeSelf);
        // From the menu, Escape opens the same dialog, and BackTOMenu closes it without quitting.
        Play("Escape");
        Assert.True(Gui.quitObj.activeSelf);
        Play("BackTOMenu");
        Assert.False(Gui.quitObj.activeSelf);
        Assert.False(Engine.quit);
        Play("QuitYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Sound_turns_off_and_on_and_buttons_click()
    {
        // SoundOFF pauses all audio through AudioListener and swaps which sound button is visible;
        // SoundON undoes both.
        Play("SoundOFF");
        Assert.True(AudioListener.pause);
        Assert.True(SoundManager.Instance.soundOffButton.activeSelf);
        Assert.False(SoundManager.Instance.soundOnButton.activeSelf);
        Play("SoundON");
        Assert.False(AudioListener.pause);
        Assert.True(SoundManager.Instance.soundOnButton.activeSelf);
        Assert.False(SoundManager.Instance.soundOffButton.activeSelf);
        // Sound 0 is idle until a menu button is pressed, which plays it as a click.
        Assert.False(Sounds[0].isPlaying);
        Play("OnPlayInMenu");
        Assert.True(Sounds[0].isPlaying);
    }

    [Fact]
    public void More_apps_and_rate_us_open_the_store_and_share_clicks()
    {
        // Console output is captured while the two buttons run and restored before the assertions,
        // which look for the store pages they open.
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        Play("MoreApps", "RateUs");
        Console.SetOut(console);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Game+Studio", printed.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.allavia.sniper.shooting", printed.ToString());
        // Sound 0 is stopped first so that share can be seen starting it.
        Sounds[0].Stop();
        Play("share");
        Assert.True(Sounds[0].isPlaying);
    }

    [Fact]
    public void Interstitials_reach_the_ad_network()
    {
        // The count is compared with its value here, so only this test's showings matter.
        int shown = Heyzap.Interstitial.shown;
        // OnQuit shows an interstitial at once.
        Play("OnQuit");
        Assert.Equal(shown + 1, Heyzap.Interstitial.shown);
        StartMission(1);
        // OnPause shows one after a delay of more than 0.3 s and at most 0.5 s.
        Play("OnPause");
        Scenes.Wait(0.3f);
        Assert.Equal(shown + 1, Heyzap.Interstitial.shown);
        Scenes.Wait(0.2f);
        Assert.Equal(shown + 2, Heyzap.Interstitial.shown);
    }

    [Fact]
    public void Scenery_components_do_their_part()
    {
        StartMission(1);
        // Within 0.1 s the police light changes both its intensity and its rotation.
        Light police = Find<Light>("PoliceLight");
        Quaternion turned = police.transform.rotation;
        float intensity = police.intensity;
        Scenes.Wait(0.1f);
        Assert.NotEqual(intensity, police.intensity);
        Assert.NotEqual(turned, police.transform.rotation);
        // Swat is in state 1 right after the start.
        Assert.Equal(1, Anim("Swat", "SwatState"));
        MeshFilter building = Find<MeshFilter>("Building");
        // The building's mesh has four vertices, at x 5 and 10 and heights 0 and 1, and no other
        // MeshFilter sits in its active children.
        Assert.Equal(new[] { 5f, 5f, 10f, 10f }, building.mesh.vertices.Select(v => v.x));
        Assert.Equal(new[] { 0f, 1f, 0f, 1f }, building.mesh.vertices.Select(v => v.y));
        Assert.True(building.gameObject.activeSelf);
        Assert.Empty(building.GetComponentsInChildren<MeshFilter>().Skip(1));
        bloodprojector projector = Find<bloodprojector>("BloodProjector");
        // Enabling shows the blood, and the projector object switches itself off between 4.9 and
        // 5.1 s later.
        projector.enableblood();
        Assert.True(projector.blood.activeSelf);
        Scenes.Wait(4.9f);
        Assert.True(projector.gameObject.activeSelf);
        Scenes.Wait(0.2f);
        Assert.False(projector.gameObject.activeSelf);
    }

    [Fact]
    public void Score_helpers_format_time_and_save_the_score()
    {
        // GetTimeString gives minutes and seconds, two digits each: 75 s is 1 min 15 s, 754 s is
        // 12 min 34 s.
        Assert.Equal("01:15", ScoreManager.Instance.GetTimeString(75));
        Assert.Equal("00:05", ScoreManager.Instance.GetTimeString(5));
        Assert.Equal("10:00", ScoreManager.Instance.GetTimeString(600));
        Assert.Equal("12:34", ScoreManager.Instance.GetTimeString(754));
        ScoreManager.Instance.score = 42;
        // SaveScore stores the score under the coins key.
        ScoreManager.Instance.SaveScore();
        Assert.Equal(42, PlayerPrefs.GetInt("coins"));
    }
}
