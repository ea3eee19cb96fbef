// The start's scenes: what Unity's scene files would hold for this game (0 boot, 1 menu, 2 game), built on
// the engine stand-in, and a player's input fed to the scripts a line at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View reads Canvas, which only Boot sets, so Boot has to run before any Play or View call.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every command in Play except wait advances exactly one frame of this length; Wait(2) runs 20
    /// of them.
    /// </summary>
    public const float FrameTime = 0.1f;
    /// <summary>
    /// The root of all UI objects, kept across loads by DontDestroy; View lists the names of its
    /// descendants.
    /// </summary>
    public static GameObject Canvas;

    // Scene 0: the managers and the UI canvas, kept across loads; then the menu.
    public static void Boot()
    {
        // Reset also clears the scene table, so the two registrations must come after it; calling
        // Boot again starts a fresh run.
        Engine.Reset();
        Engine.RegisterScene(1, () => Make("Menu", null).AddComponent<loadingofffff>());
        Engine.RegisterScene(2, Game);
        GameObject managers = Make("Managers", null);
        managers.AddComponent<DontDestroy>();
        managers.AddComponent<GameManager>();
        GUIManager gui = managers.AddComponent<GUIManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        managers.AddComponent<ScoreManager>();
        managers.AddComponent<AdPlugin>();
        // One AudioSource per name, each on its own child of managers, in this order; View reports
        // a source as playing by its object's name.
        sound.s1 = new[] { "Click", "Music", "Blast", "Scream" }.Select(n => Make(n, managers).AddComponent<AudioSource>()).ToArray();
        Canvas = Make("Canvas", null);
        Canvas.AddComponent<DontDestroy>();
        // Each public GameObject field of GUIManager gets its own object under Canvas, named after
        // the field; only mainMenuObj and zoomManager start active, every other panel starts
        // hidden.
        foreach (FieldInfo field in typeof(GUIManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(gui, Make(field.Name, Canvas, field.Name == "mainMenuObj" || field.Name == "zoomManager"));
        }
        // Reparenting makes these children of their panel, so showing or hiding the panel also
        // decides whether they are active in the hierarchy.
        Nest(gui.gameOverObj, gui.ShotCrowd, gui.GotKilled, gui.TargetRan, gui.EnemTaskCompleted);
        Nest(gui.missionselectionObj, gui.NextBtn, gui.PrevBtn, gui.StartBtn, gui.unlockText);
        Nest(gui.gameHUDObj, gui.zoomBtn, gui.Zoomimg);
        // Six hidden level pictures under the mission selection panel, named Levelsimage1 to
        // Levelsimage6.
        gui.Levelsimages = Enumerable.Range(1, 6).Select(i => Make("Levelsimage" + i, gui.missionselectionObj, false)).ToArray();
        gui.Instructiontext = Make("Instructiontext", gui.missionselectionObj).AddComponent<Text>();
        sound.soundOnButton = Make("soundOnButton", gui.OptionsObj);
        // The off button starts hidden, so at boot only the on button is shown in the options
        // panel.
        sound.soundOffButton = Make("soundOffButton", gui.OptionsObj, false);
        zoommanager zoom = gui.zoomManager.AddComponent<zoommanager>();
        zoom.Slider = Make("Slider", gui.zoomManager);
        // Any change of the scrollbar's value, such as the one "scope V" makes in Play, reaches
        // zoommanager through this listener.
        zoom.Slider.AddComponent<Scrollbar>().onValueChanged.AddListener(value => zoom.onvaluchaged());
        // LoadLevel only queues index 1; the following Frame builds the menu scene and runs the
        // first Start and Update pass before Boot returns.
        Application.LoadLevel(1);
        Engine.Frame(FrameTime);
    }

    // Scene 2: the player on a roof, the level manager, six levels (switched on by levelManager.Start) and the scenery.
    static void Game()
    {
        // The player has to exist, tagged, before any Target call, because Target finds its
        // shootingPoint by this tag; Play and View look the camera up the same way.
        GameObject player = Make("Player", null);
        player.transform.position = new Vector3(0, 10, 0);
        player.tag = "Player";
        player.AddComponent<Camera>();
        Guns guns = player.AddComponent<Guns>();
        guns.gun1 = Make("gun1", player);
        guns.gun2 = Make("gun2", player);
        guns.gun3 = Make("gun3", player);
        player.AddComponent<GunHanddle>();
        // Each level gets 45 seconds; TimerText is what View prints as the time.
        levelManager level = Make("levelManager", null).AddComponent<levelManager>();
        level.timeforLevel = 45;
        level.TimerText = Make("TimerText", null).AddComponent<Text>();
        level.bag1 = Make("bag1", null);
        level.bag2 = Make("bag2", null, false);
        level.ActionCamera = Make("ActionCamera", null, false);
        // All six level roots start hidden; l is the same array, used below to place each level's
        // cast.
        GameObject[] l = level.levelsinScene = Enumerable.Range(1, 6).Select(i => Make("Level" + i, null, false)).ToArray();

        Target(l[0], "Carl", -20, 35, 0.8f, e => { e.iswalking = true; e.unArmed = true; e.HasBag = true; });
        Passer(l[0], "Ann", -15, c => { c.isCrowd = true; c.iswalking = true; });

        Target(l[1], "John", -20, 35, 1.5f, e => { e.iswalking = true; e.phoneBooth = true; });
        Passer(l[1], "Bob", -10, c => { c.iswalking = true; c.OnBooth = true; });

        // Made hidden under level 3 and handed to the Bomber below.
        GameObject bomb = Make("bomb", l[2], false);
        Target(l[2], "Bomber", -20, 35, 2.5f, e => { e.isRunning = true; e.HasBomb = true; e.bomb = bomb; });
        Passer(l[2], "Runner", -25, c => c.isRunning = true);

        // The two passers are made first so that the Kidnapper's crowdToFear can hold their
        // objects.
        Crowd[] fear = { Passer(l[3], "Girl", 5, c => c.isTalking = true), Passer(l[3], "Mom", 8, c => c.Isfrightened = true) };
        Target(l[3], "Kidnapper", -20, 35, 1.5f, e => { e.iswalking = true; e.Snatching = true; e.crowdToFear = fear.Select(c => c.gameObject).ToArray(); });
        // The driver is a child of the van, but Target puts his waypoints under the van's root,
        // Level4, so they are not children of the van.
        Target(Vehicle(l[3], "Van", 50, m => { m.generalMovement = true; m.Foxy = true; }), "Driver", -40, 50, 0, e => e.InCar = true);

        Passer(l[4], "Fan1", -5, c => { c.isRally = true; c.randAnim = 2; });
        Passer(l[4], "Fan2", 5, c => { c.isRally = true; c.randAnim = 7; });
        Target(l[4], "Pointer", -10, 35, 0, e => e.IsPointing = true);
        Target(l[4], "VipKiller", 0, 40, 0, e => e.VipKiller = true);
        Target(l[4], "Squatter", 10, 35, 0, e => e.IsSquat = true);

        Target(l[5], "Gunman", -20, 30, 1.5f, e => { e.iswalking = true; e.Shooter = true; });
        Target(l[5], "Sniper1", -30, 40, 1.5f, e => { e.iswalking = true; e.isSniper = true; });
        Target(l[5], "Sniper2", 10, 50, 1.5f, e => { e.iswalking = true; e.isSniper = true; });
        Target(l[5], "Roof", 30, 25, 0, e => { e.OverHead = true; e.IsShooting = true; e.timeStep = 30; });
        // A Seat child at (-40, 0, 60) carries the Rider; his waypoints again go under the root,
        // Level6.
        Target(Make("Seat", Vehicle(l[5], "Scooter", 60, m => m.CartoFinishpoint = true), true, -40, 60), "Rider", -40, 60, 0, e => e.OnScooter = true);
        Vehicle(l[5], "Cab", 70, m => m.generateEnemy = true);
        // Made in level 6 and then switched off; levelManager keeps the reference.
        level.Enem = Target(l[5], "Enem", -20, 70, 1.5f, e => e.iswalking = true).gameObject;
        level.Enem.SetActive(false);
        Passer(l[5], "Victim", 0, c => { c.iswalking = true; c.TobeDead = true; });

        // These objects sit outside every level root, so they are present whichever level is
        // switched on.
        GameObject police = Make("PoliceLight", null);
        police.AddComponent<Light>();
        police.AddComponent<Rotate>();
        GameObject swat = Make("Swat", null);
        swat.AddComponent<Animator>();
        swat.AddComponent<SwatScript>().IsShooting = true;
        GameObject building = Make("Building", null);
        building.AddComponent<meshCombine>();
        for (int i = 1; i <= 2; i++)
        {
            // Walls at x = 5 and x = 10, z = 80, each with a two-vertex mesh for meshCombine to
            // merge.
            Make("Wall" + i, building, true, i * 5, 80).AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up } };
        }
        GameObject projector = Make("BloodProjector", null);
        // The blood object starts hidden under the projector.
        projector.AddComponent<bloodprojector>().blood = Make("blood", projector, false);
    }

    // A target at (x, 0, z): it walks a, b, c, d along x, runs to pointToRun when alerted and shoots at the player.
    static Enemies Target(GameObject parent, string name, float x, float z, float speed, Action<Enemies> traits)
    {
        // Body gives the collider that Physics.Raycast, and so a shot, can hit, and the tag View
        // uses to list targets.
        Enemies target = Body(parent, name, x, z, "Enemies").AddComponent<Enemies>();
        target.gameObject.AddComponent<AudioSource>();
        // For a target placed under a vehicle or seat, root is the level, so waypoints always hang
        // off the level root.
        GameObject level = parent.transform.root.gameObject;
        // With x = -20, z = 35: a (-10, 35), b (0, 35), c (10, 35), d (30, 35), and pointToRun
        // (-20, 75), 40 further from the player.
        target.pointa = Make("point", level, true, x + 10, z);
        target.pointb = Make("point", level, true, x + 20, z);
        target.pointc = Make("point", level, true, x + 30, z);
        target.pointd = Make("point", level, true, x + 50, z);
        target.pointToRun = Make("point", level, true, x, z + 40);
        target.shootingPoint = GameObject.FindGameObjectWithTag("Player");
        target.blood = Make("blood", target.gameObject, false);
        target.speed = speed;
        // Defaults set before traits; traits runs last so it can override them, as Roof does with
        // timeStep 30.
        target.timeStep = 3;
        traits(target);
        return target;
    }

    // A passer-by on the street at z = 20, in front of the targets and below the player's line of fire.
    static Crowd Passer(GameObject level, string name, float x, Action<Crowd> traits)
    {
        // z = 20 for every passer; the waypoints run 6, 12, 18 and 24 past x on that same line.
        Crowd passer = Body(level, name, x, 20, "Public").AddComponent<Crowd>();
        passer.pointa = Make("point", level, true, x + 6, 20);
        passer.pointb = Make("point", level, true, x + 12, 20);
        passer.pointc = Make("point", level, true, x + 18, 20);
        passer.pointd = Make("point", level, true, x + 24, 20);
        // View reports a passer as down once this hidden blood object is active.
        passer.blood = Make("blood", passer.gameObject, false);
        passer.mats = new[] { new Material { name = "coat" }, new Material { name = "shirt" } };
        Make("skin", passer.gameObject).AddComponent<SkinnedMeshRenderer>();
        passer.speed = 1;
        traits(passer);
        return passer;
    }

    static GameObject Body(GameObject parent, string name, float x, float z, string tag)
    {
        // The box is 1 by 2 by 1 with its center 1 unit up, so it spans y 0 to 2 above the
        // object's position.
        GameObject body = Make(name, parent, true, x, z);
        body.tag = tag;
        body.AddComponent<Animator>();
        BoxCollider box = body.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        return body;
    }

    // A car or scooter at (-40, 0, z) driving east through a, b, c, d.
    static GameObject Vehicle(GameObject level, string name, float z, Action<Movement> traits)
    {
        // Every vehicle starts at x = -40 and passes x -20, 0, 20 and 40 at its own z, at speed 4,
        // already moving.
        GameObject vehicle = Make(name, level, true, -40, z);
        Movement movement = vehicle.AddComponent<Movement>();
        movement.pointa = Make("point", level, true, -20, z);
        movement.pointb = Make("point", level, true, 0, z);
        movement.pointc = Make("point", level, true, 20, z);
        movement.pointd = Make("point", level, true, 40, z);
        movement.speed = 4;
        movement.Ismoving = true;
        traits(movement);
        return vehicle;
    }

    /// <summary>
    /// Each object is placed at (x, 0, z) after parenting and switched on or off last, as shown
    /// asks.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool shown = true, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.transform.position = new Vector3(x, 0, z);
        made.SetActive(shown);
        return made;
    }

    static void Nest(GameObject parent, params GameObject[] children)
    {
        // Only the parent changes; positions are left as they were.
        children.ToList().ForEach(child => child.transform.parent = parent.transform);
    }

    // One line of a player's input: a button's handler on GUIManager, SoundManager or zoommanager, "Escape",
    // "scope V" (the slider), "aim NAME" (the player's camera turns to look at it) or "wait S" (seconds of frames).
    // Each runs a frame after it.
    public static void Play(string line)
    {
        // Splits off the first word only: "aim Van" gives "aim" and "Van", and a command with no
        // argument gives an empty argument.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "wait")
        {
            // Invariant culture, so "0.5" needs a dot; a bad number throws FormatException, which
            // Program prints. Wait runs its own frames, so no extra frame follows.
            Wait(float.Parse(argument, CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "Escape")
        {
            // The key counts as pressed only during the frame run at the end of Play.
            Engine.PressKey(KeyCode.Escape);
        }
        else if (words[0] == "scope")
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = float.Parse(argument, CultureInfo.InvariantCulture);
        }
        else if (words[0] == "aim")
        {
            // The first Transform with exactly this name wins, so shared names such as "point"
            // give whichever is found first.
            Transform target = GameObject.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == argument)
                ?? throw new ArgumentException("nothing called " + argument + " in sight");
            Transform eye = GameObject.FindGameObjectWithTag("Player").GetComponent<Camera>().transform;
            // Aims one unit above the target's position, the middle of its box: eye at (0, 10, 0)
            // and target at (-20, 0, 35) give the direction (-20, -9, 35).
            eye.rotation = Quaternion.LookRotation(target.position + Vector3.up - eye.position);
        }
        else
        {
            // DeclaredOnly keeps out inherited methods, so only methods the three classes declare
            // themselves count as buttons.
            const BindingFlags button = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            // Checked in this order, so a name declared on more than one goes to the first; Invoke
            // passes no arguments, and an exception inside the handler arrives wrapped, which is
            // why Program prints InnerException.
            MonoBehaviour handler = new MonoBehaviour[] { GUIManager.Instance, SoundManager.Instance, zoommanager.Instance }
                .FirstOrDefault(b => b.GetType().GetMethod(words[0], button) != null) ?? throw new ArgumentException("no button calls " + words[0]);
            handler.GetType().GetMethod(words[0], button).Invoke(handler, null);
        }
        // The frame that makes the press, scrollbar value, aim or button visible before View runs.
        Engine.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        // The count is rounded: 2.5 seconds gives 25 frames, 0.04 gives none, and a negative value
        // gives none.
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Frame(FrameTime);
        }
    }

    // What a player would see: the state, the UI shown, the briefing or the level, and the sounds playing.
    public static string View()
    {
        GUIManager gui = GUIManager.Instance;
        List<string> lines = new List<string>
        {
            "[" + GameManager.Instance.mainstate + "] shown: " + string.Join(", ", Canvas.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name))
        };
        if (gui.missionselectionObj.activeSelf)
        {
            // CurrentLevel counts from 0, so level 0 prints as "mission 1".
            lines.Add("mission " + (gui.CurrentLevel + 1) + ", " + gui.enemiesnumber + " target(s): " + gui.Instructiontext.text);
        }
        // Skipped while levelManager.Instance is null, as on the menu, which has no levelManager.
        if (levelManager.Instance != null)
        {
            Camera scope = GameObject.FindGameObjectWithTag("Player").GetComponent<Camera>();
            lines.Add("time " + levelManager.Instance.TimerText.text + ", field of view " + scope.fieldOfView);
            // Positions print through Vector3.ToString with one decimal, such as (-20.0, 0.0,
            // 35.0).
            lines.Add("targets: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Enemies").Select(o => o.name + " " + o.transform.position)));
            lines.Add("passers-by: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Public")
                .Select(o => o.name + " " + (o.GetComponent<Crowd>().blood.activeSelf ? "down" : o.transform.position.ToString()))));
        }
        // Every playing source anywhere, by its object's name: the four manager sounds or a
        // target's own source, named after the target.
        lines.Add("sounds: " + string.Join(", ", GameObject.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.name)));
        return string.Join(Environment.NewLine, lines);
    }
}
