// Helpers for the tests: a new boot of the start (example/) for each test, and a player's input through it.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from cleared saved settings
    /// and its own boot; parallel runs are off because the static engine state is shared.
    /// </summary>
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Boot();
    }

    protected static GUIManager Gui { get { return GUIManager.Instance; } }
    protected static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }
    protected static AudioSource[] Sounds { get { return SoundManager.Instance.s1; } }
    protected static float FieldOfView { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<Camera>().fieldOfView; } }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Scenes.Play(line);
        }
    }

    // Through the menu, with the missions up to this one unlocked.
    protected static void StartMission(int mission)
    {
        // Saved before the new boot, so the booted menu starts with that many missions open;
        // mission 3 is then reached with two right-arrow clicks.
        PlayerPrefs.SetInt("UnlockedLevels", mission);
        Scenes.Boot();
        Play("OnPlayInMenu");
        for (int i = 1; i < mission; i++)
        {
            Play("rightArrowCLick");
        }
        Play("PlayGame");
    }

    protected static void Shoot(string name, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            // One shot is two input lines: aiming at the named object, then the fire button.
            Play("aim " + name, "onShoot");
        }
    }

    protected static T Find<T>(string name) where T : Component
    {
        // First throws when no active component of type T bears the name, failing the test at that
        // point.
        return GameObject.FindObjectsOfType<T>().First(c => c.name == name);
    }

    protected static int Anim(string name, string parameter)
    {
        return Find<Animator>(name).GetInteger(parameter);
    }
}
