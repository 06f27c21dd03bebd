// Plays the engine's part for one level: builds the level's scene in code, wired as a level scene wires
// it, and plays the lines a player types (README: the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;

public class Level
{
    /// <summary>
    /// Every object Make creates, by name. A second Make with the same name replaces the entry. A
    /// destroyed object stays here but tests false, so Find skips it and State's men count drops
    /// it.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public readonly GameObject player;
    public readonly trainManagaer train;
    /// <summary>
    /// Zones the player entered through "enter". Each frame of "wait" sends them OnTriggerStay.
    /// "at" empties the set, so after a jump no zone gets stay messages until it is entered again.
    /// </summary>
    readonly HashSet<GameObject> inside = new HashSet<GameObject>();

    /// <summary>
    /// Engine.Clear comes first because the engine's object and invoke lists are static: without
    /// it, the scene of an earlier Level would keep running frames. currentLevel is set before any
    /// behaviour starts, and the single Engine.Frame at the end runs every Start, so the
    /// constructor returns at Time.time 0.02.
    /// </summary>
    public Level(int level)
    {
        Engine.Clear();
        PlayerPositionManager.currentLevel = level;
        var track = Make("track1").AddComponent<CurvySpline>();

        train = Make("train").AddComponent<trainManagaer>();
        // The player is a child of the train, tagged Player, and carries the collider that every
        // trigger message passes and the SplineController that the train drives.
        player = Make("player", "Player", train.gameObject);
        player.AddComponent<Collider>();
        train.mSplineController = player.AddComponent<SplineController>();
        train.mSplineController.Spline = track;
        train.mSplineController.InitialPosition = 5;
        // The horn's AudioSource starts disabled; State reports it as on or off from that flag.
        player.AddComponent<AudioSource>().enabled = false;
        player.AddComponent<horn>();
        player.AddComponent<inStantBreaker>();
        player.AddComponent<destinationDistance>().destinationnDistance = Make("distanceLabel").AddComponent<Text>();

        // Three cameras tagged cam0 to cam2 at z 1, 2 and 3, so their positions differ and the
        // camera tests can tell which one the finder copied.
        for (var i = 0; i < 3; i++) Make("cam" + i, "cam" + i, z: i + 1);
        Make("MainCamera", "MainCamera").AddComponent<CameraPositionFinder>().CameraTagName = "cam0";
        Make("camSwitch").AddComponent<cameraSwitcher>().tagNames = new[] { "cam0", "cam1", "cam2" };
        foreach (var ui in new[] { "downBar", "timer", "pauseBtn", "slider", "leftBar" }) Make(ui, ui);

        var levelWise = Make("levelWise").AddComponent<trackChangerLevelWise>();
        // Builds the track changer for level n at z = 50·n, with its own branch spline, button and
        // distance label. For example, changer2 stands at z 100, so a player at z 80 is 20 away,
        // the "20" the test expects on label2.
        trackChanger Changer(int n)
        {
            var c = Make("changer" + n, z: 50 * n).AddComponent<trackChanger>();
            c.mCurvySpline1 = track;
            c.mCurvySpline2 = Make("branch" + n).AddComponent<CurvySpline>();
            c.trackChangeBtn = Make("button" + n);
            c.trackChangeDestance = Make("label" + n).AddComponent<Text>();
            return c;
        }
        // level2's changer is also the default mTrackChanger.
        levelWise.mTrackChanger = levelWise.level2 = Changer(2);
        levelWise.level4 = Changer(4);
        levelWise.level5 = Changer(5);
        levelWise.level6 = Changer(6);

        // Gives a body a Rigidbody and an addforceTo with the given direction and speed 5.
        void Push(GameObject body, Vector3 direction)
        {
            body.AddComponent<Rigidbody>();
            var push = body.AddComponent<addforceTo>();
            push.mvector = direction;
            push.speed = 5;
        }
        var phatak = Make("phatak", z: 50).AddComponent<phatakTrigger>();
        phatak.Phatak = Make("barrier").AddComponent<Animator>();
        phatak.trainInstentiatePosition = Make("trainSpawn", z: 50);
        // The crossing train is an inactive template: inactive objects get no frames and aren't
        // found by FindObjectsOfType, so only its spawned copies move or get counted.
        phatak.trainPrefab = Make("crossingTrain", active: false);
        Push(phatak.trainPrefab, new Vector3(1, 0, 0));
        phatak.lights = new[] { Make("red", active: false), Make("yellow", active: false), Make("green", active: false) };
        phatak.yellow = 2;
        phatak.green = 3;

        // Fail zone at z 350, with a hidden failSign child.
        var fail = Make("fail", z: 350);
        fail.AddComponent<levelfail>();
        Make("failSign", parent: fail, active: false);

        var view = Make("passengerView", active: false);
        view.AddComponent<loadingPassangers>().hideUIComponents = new GameObject[5];
        // Station tagged destination at z 400; a player at z 100 gives the distance "300" the test
        // expects.
        Make("station", "destination", z: 400).AddComponent<lveComplete>().passangerView = view;
        Make("door", z: 400).AddComponent<manDestroyer>();
        // A man tagged man at z 396, pushed along +z toward the door.
        var man = Make("man", "man", z: 396);
        man.AddComponent<Collider>();
        Push(man, new Vector3(0, 0, 1));

        Make("hideMe").AddComponent<inWhichLevelYOUwantHide>().levelNumber = 2;
        var gameManager = Make("gameManager").AddComponent<GameManager>();
        gameManager.levelFailedPanel = Make("failedPanel", active: false);
        gameManager.levelCompletePanel = Make("completePanel", active: false);
        Engine.Frame();
    }

    /// <summary>
    /// Creates an object with a tag, parent, position on the z axis only, and active flag. The
    /// GameObject constructor registers it with the engine, and the object is recorded in objects
    /// under its name.
    /// </summary>
    GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float z = 0, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(0, 0, z);
        g.SetActive(active);
        return objects[name] = g;
    }

    /// <summary>
    /// Returns null when word i is missing, isn't a known name, or names a destroyed object.
    /// </summary>
    GameObject Find(string[] words, int i) =>
        words.Length > i && objects.TryGetValue(words[i], out var g) && g ? g : null;

    // Plays one typed line; false when it can't be read.
    public bool Run(string line)
    {
        // Empty entries are dropped, so extra spaces between words don't count.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A number only counts when the line has exactly two words. It is parsed with the
        // invariant culture, so "0.1" reads the same in every locale. Otherwise it is NaN, which
        // the case guards reject.
        var number = w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN;
        var zone = Find(w, 1);
        // The optional third word names who enters; an unknown name gives null, and "enter" then
        // fails.
        var who = w.Length == 3 ? Find(w, 2) : player;
        // An empty line gives null, which matches no case and returns false.
        switch (w.FirstOrDefault())
        {
            case "wait" when !float.IsNaN(number):
                // Frames run = number / 0.02, rounded, e.g. "wait 0.1" gives 5 and "wait 2.9"
                // gives 145. Stay messages go out before each frame.
                for (var i = 0; i < Math.Round(number / Time.deltaTime); i++)
                {
                    foreach (var z in inside) z.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
                    Engine.Frame();
                }
                return true;
            case "speed" when !float.IsNaN(number):
                train.speed = number;
                return true;
            case "at" when !float.IsNaN(number):
                // Moves the player to x 0, y 0, z number.
                player.transform.position = new Vector3(0, 0, number);
                inside.Clear();
                return true;
            case "tap" when zone && w.Length == 3:
                // The third word is the method name sent to every behaviour on the object.
                zone.SendMessage(w[2]);
                return true;
            case "enter" when zone && who:
                zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>());
                // Only the player's zones are tracked for stay messages.
                if (who == player) inside.Add(zone);
                return true;
            case "hit" when zone && w.Length == 2:
                zone.SendMessage("OnCollisionEnter", new Collision { collider = player.GetComponent<Collider>() });
                return true;
        }
        return false;
    }

    public string State()
    {
        // cam is shown as "-" when the finder holds no live camera. lights is an empty list when
        // all three are off.
        var cam = objects["MainCamera"].GetComponent<CameraPositionFinder>().cam;
        var phatak = objects["phatak"].GetComponent<phatakTrigger>();
        string Shown(string name) => objects[name].activeSelf ? "shown" : "hidden";
        return string.Join(" ", $"t={Time.time:0.00}", $"level={PlayerPositionManager.currentLevel}",
            $"z={player.transform.position.z}", $"v={train.velocityy}", $"cam={(cam ? cam.tag : "-")}",
            $"horn={(player.GetComponent<AudioSource>().enabled ? "on" : "off")}",
            $"spline={train.mSplineController.Spline.gameObject.name}",
            $"distance={objects["distanceLabel"].GetComponent<Text>().text}",
            $"barrier={(phatak.Phatak.GetBool("pathakOpen") ? "open" : "closed")}",
            $"lights={string.Join(",", phatak.lights.Where(l => l.activeSelf).Select(l => l.name))}",
            $"men={objects.Values.Count(g => g && g.tag == "man")}", $"ui={Shown("downBar")}",
            $"failed={Shown("failedPanel")}", $"complete={Shown("completePanel")}");
    }
}
