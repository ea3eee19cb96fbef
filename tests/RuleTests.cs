// The rules and branches that the jobs rest on, related cases together.
using System.Globalization;
using UnityEngine;
using Xunit;
using States = GameManager.MainStates;

public class RuleTests : Game
{
    [Fact]
    public void Completing_a_mission_again_unlocks_nothing_more()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        Scenes.Boot();
        // Without arrow clicks the first mission starts; finishing it with three unlocked leaves
        // the count at 3 both in the GUI and saved.
        Play("OnPlayInMenu", "PlayGame");
        Shoot("Carl");
        Scenes.Wait(2.1f);
        Assert.Equal(States.MISSIONCOMPLETE, State);
        Assert.Equal(3, Gui.unlockedLevels);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels", 1));
    }

    [Fact]
    public void Scope_levels_change_at_each_quarter_and_close_at_a_tenth()
    {
        StartMission(1);
        Play("ZoomBtn");
        // Slider value and the field of view expected after it: 40 below 0.25, then 30, 20 and 10
        // from each quarter up, and 40 again at 0.11 with the scope still open.
        float[,] fieldOfView = { { 0.24f, 40 }, { 0.25f, 30 }, { 0.49f, 30 }, { 0.5f, 20 }, { 0.74f, 20 }, { 0.75f, 10 }, { 1, 10 }, { 0.11f, 40 } };
        for (int i = 0; i < fieldOfView.GetLength(0); i++)
        {
            // Invariant culture keeps the decimal point a dot whatever the machine's culture.
            Play("scope " + fieldOfView[i, 0].ToString(CultureInfo.InvariantCulture));
            Assert.Equal(fieldOfView[i, 1], FieldOfView);
        }
        Assert.True(Gui.Zoomimg.activeSelf);
        Play("scope 0.1");
        Assert.False(Gui.Zoomimg.activeSelf);
    }

    [Fact]
    public void An_armed_target_takes_two_hits_and_shoots_back()
    {
        StartMission(2);
        Enemies john = Find<Enemies>("John");
        Shoot("John");
        // The first hit on armed John leaves 50 health, he fires back within 1 s, and a second hit
        // kills him.
        Assert.Equal(50, john.health);
        Assert.False(john.isDead);
        Scenes.Wait(1);
        Assert.True(john.IsShooting);
        Shoot("John");
        Assert.True(john.isDead);

        // A new start of the same mission: after one hit and no second shot, the player is killed
        // by 4.5 s.
        StartMission(2);
        Shoot("John");
        Scenes.Wait(4.5f);
        Assert.Equal(States.GAMEOVER, State);
        Assert.True(Gui.meKilled);
        Assert.True(Gui.EnemTaskCompleted.activeSelf);
    }

    [Fact]
    public void Time_running_out_after_a_shot_ends_nothing()
    {
        StartMission(1);
        Shoot("Carl");
        // The 45 s pass the 44 s timer, yet a completed mission stays complete.
        Scenes.Wait(45);
        Assert.Equal(States.MISSIONCOMPLETE, State);
        Assert.False(Gui.gameOverObj.activeSelf);
    }

    [Fact]
    public void The_spy_ends_the_mission_when_his_call_is_over()
    {
        StartMission(2);
        // Bob is in state 0 at 12.5 s and 3 at 22 s, when John is in state 6; game over follows by
        // 25 s.
        Scenes.Wait(12.5f);
        Assert.Equal(0, Anim("Bob", "CrowdState"));
        Scenes.Wait(9.5f);
        Assert.Equal(3, Anim("Bob", "CrowdState"));
        Assert.Equal(6, Anim("John", "EnemyState"));
        Assert.Equal(States.GAME, State);
        Scenes.Wait(3);
        Assert.Equal(States.GAMEOVER, State);
        Assert.True(Gui.EnemTaskCompleted.activeSelf);
    }

    [Fact]
    public void The_bomber_blasts_at_the_end_of_his_run()
    {
        StartMission(3);
        // At 20.3 s the bomb shows and sound 2 plays; the mission fails within one more second.
        Scenes.Wait(20.3f);
        Assert.True(Find<Enemies>("Bomber").bomb.activeSelf);
        Assert.True(Sounds[2].isPlaying);
        Assert.Equal(States.GAME, State);
        Scenes.Wait(1);
        Assert.Equal(States.GAMEOVER, State);
        Assert.True(Gui.TargetRan.activeSelf);
    }

    [Fact]
    public void The_kidnapper_frightens_two_and_the_van_stops_then_goes_out_of_control()
    {
        StartMission(4);
        Movement van = Find<Movement>("Van");
        // The van stops by 6 s near x = -20 and drives on by 11 s; by 20.5 s the kidnapper and
        // both victims have changed state, and two shots on the driver stop the van.
        Scenes.Wait(6);
        Assert.True(van.StopTyre);
        Assert.InRange(van.transform.position.x, -21, -19);
        Scenes.Wait(5);
        Assert.False(van.StopTyre);
        Assert.True(van.transform.position.x > -19);
        Scenes.Wait(9.5f);
        Assert.Equal(2, Anim("Kidnapper", "EnemyState"));
        Assert.Equal(6, Anim("Girl", "CrowdState"));
        Assert.Equal(6, Anim("Mom", "CrowdState"));
        Shoot("Driver", 2);
        Assert.True(Find<Enemies>("Driver").isDead);
        Assert.Equal(0, van.speed);
    }

    [Fact]
    public void The_pointer_dying_makes_another_target_shoot()
    {
        StartMission(5);
        // Mission 5 starts with Fan1 in state 2 and Pointer in 7; two hits on Pointer kill him,
        // silence his sound and set VipKiller shooting.
        Assert.Equal(2, Anim("Fan1", "CrowdState"));
        Assert.Equal(7, Anim("Pointer", "EnemyState"));
        Shoot("Pointer", 2);
        Assert.True(Find<Enemies>("Pointer").isDead);
        Assert.False(Find<AudioSource>("Pointer").isPlaying);
        Assert.True(Find<Enemies>("VipKiller").IsShooting);
        Shoot("Squatter", 2);
        Assert.Equal(10, Anim("Squatter", "EnemyState"));
    }

    [Fact]
    public void Clearing_the_last_mission_leads_back_to_the_menu()
    {
        StartMission(6);
        Scenes.Wait(7);
        Assert.Equal(8, Anim("Sniper1", "EnemyState"));
        // Two shots on each of the six targets clear the mission; after the last mission,
        // NextMission loads the menu scene instead of the selection.
        foreach (string target in new[] { "Roof", "Enem", "Gunman", "Rider", "Sniper1", "Sniper2" })
        {
            Shoot(target, 2);
        }
        Scenes.Wait(1.5f);
        Assert.False(Find<Movement>("Scooter").Ismoving);
        Scenes.Wait(1);
        Assert.Equal(States.MISSIONCOMPLETE, State);
        Play("NextMission");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(States.MENU, State);
    }
}
