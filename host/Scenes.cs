// The scenes as the host builds them: the objects that each scene index holds, wired as the editor
// wires them. Scene 4, the test scene, holds nothing that the scripts need.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// Scene 4, or any other index, builds nothing.
    /// </summary>
    internal static void Build(int index)
    {
        if (index == 0) Splash();
        else if (index == 1) Menu();
        else if (index == 2 || index == 3) Level(index == 3);
    }

    /// <summary>
    /// The parent is set before the active flag, and an inactive parent hides its children through
    /// activeInHierarchy even when the child's own flag is true.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Trigger and collision messages hand over the other object's Collider, so an object made
    /// without Zone would be passed as null.
    /// </summary>
    static GameObject Zone(string name, string tag = "Untagged")
    {
        var o = Obj(name, tag: tag);
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>A button under its panel, named after the method it calls unless named otherwise.</summary>
    static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method = null, bool open = true)
    {
        var o = Obj(name, parent);
        var button = o.AddComponent<Button>();
        button.interactable = open;
        button.onClick.AddListener(() => Engine.Send(target, method ?? name));
        return o;
    }

    static void Buttons(string names, GameObject parent, MonoBehaviour target)
    {
        // The names are split on single spaces, and each name is both the button's object name and
        // the method it calls.
        foreach (var name in names.Split(' ')) Button(name, parent, target);
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static void Splash()
    {
        // Fields set right after AddComponent are already in place when the script's Awake runs,
        // because Awake only runs in Engine.Begin once the whole scene is built.
        Obj("loadsplash").AddComponent<loadsplash>().delayTime = 3;
        Obj("AAA").AddComponent<AAA>();
        // AdsManager's Awake passes this gameId to Advertisement.Initialize, and that Awake comes
        // after this assignment.
        Obj("AdsManager").AddComponent<AdsManager>().gameId = "test";
    }

    static void Menu()
    {
        var ui = Obj("uiManager").AddComponent<uiManager>();
        ui.MainMenu = Obj("MainMenu");
        ui.ShowRoom = Obj("ShowRoom", active: false);
        ui.GameMode = Obj("GameMode", active: false);
        ui.LevelsPanne = Obj("LevelsPanne", active: false);
        ui.levelselectionfree = Obj("levelselectionfree", active: false);
        ui.Quiteyes_no = Obj("Quiteyes_no", active: false);
        ui.Loading = Obj("Loading", active: false);
        ui.SoundON = Obj("SoundON");
        ui.SoundOFF = Obj("SoundOFF", active: false);
        // Only Car0 starts active among the three showroom cars.
        ui.cars = new[] { Obj("Car0", ui.ShowRoom), Obj("Car1", ui.ShowRoom, false), Obj("Car2", ui.ShowRoom, false) };
        ui.lock_car = Obj("lock_car", ui.ShowRoom, false);
        ui.lock_text_pannel = Obj("lock_text_pannel", ui.ShowRoom, false);
        // The two watch-video buttons call VideoToUnlockBus rather than a method named after
        // themselves.
        ui.watch_Vid = Button("watch_Vid", ui.ShowRoom, ui, "VideoToUnlockBus");
        ui.watch_Vid1 = Button("watch_Vid1", ui.lock_text_pannel, ui, "VideoToUnlockBus");
        Buttons("Play Quite sound RateUsButton MoreButton pro_1_desitruck pro_2_shooter pro_3_cargotruck pro_4_armytransport orange_train china_logistic", ui.MainMenu, ui);
        Buttons("showNext showPrevious Gamemode backcar2main CrazyCargo HillCoachBus MegaCoachBus OffraodMetroBus TukTukAuto USArmyRealDriver", ui.ShowRoom, ui);
        Buttons("LevelPanel lvlselectionfree backGamemode2car testScene", ui.GameMode, ui);
        Buttons("backlevel2car", ui.LevelsPanne, ui);
        Buttons("backlevel2mode", ui.levelselectionfree, ui);
        Buttons("Yes No", ui.Quiteyes_no, ui);
        var career = new List<GameObject>();
        var free = new List<GameObject>();
        // For levels 1 to 10, only the level 1 buttons start interactable. Buttons 2 to 10 are
        // collected in order, so index 0 of each list is level 2.
        for (int n = 1; n <= 10; n++)
        {
            var level = Button("loadlevel" + n, ui.LevelsPanne, ui, open: n == 1);
            var freeLevel = Button("loadlevel" + n + "a", ui.levelselectionfree, ui, open: n == 1);
            // Level 1 is left out of the lists, so each list holds the nine buttons for levels 2
            // to 10.
            if (n == 1) continue;
            career.Add(level);
            free.Add(freeLevel);
        }
        // Both unlock scripts get the same two lists, so either of them can open career or free
        // buttons.
        var unlock = Obj("Levelunlock").AddComponent<Levelunlock>();
        unlock.LevelsToUnlock = career;
        unlock.LevelsToUnlocksfree = free;
        var unlockFree = Obj("Levelunlockfreetime").AddComponent<Levelunlockfreetime>();
        unlockFree.LevelsToUnlock = career;
        unlockFree.LevelsToUnlocksfree = free;
    }

    /// <summary>A career level (scene 2) or a free level (scene 3): the same objects but for the few that differ.</summary>
    static void Level(bool free)
    {
        var gm = Obj("GamePlayManager").AddComponent<GamePlayManager>();
        // Hud is the parent of the timer, the coins label, the fuel image, the pause and Gameover
        // buttons and the camera button. Hiding Hud hides all of them.
        var hud = gm.Hud = Obj("Hud");
        gm.Tmr = Label("Tmr", hud);
        gm.TotalCoins = Label("TotalCoins", hud);
        var fuel = Obj("Fuel", hud).AddComponent<Image>();
        gm.GameOver = Obj("GameOver", active: false);
        gm.failedtext = Label("failedtext", gm.GameOver);
        gm.GamePause = Obj("GamePause", active: false);
        gm.Levelcomplete = Obj("Levelcomplete", active: false);
        gm.RateUs_panel = Obj("RateUs_panel", active: false);
        // "Gameover" is a button method on GamePlayManager; it is not the GameOver panel.
        Buttons("pause Gameover", hud, gm);
        Buttons("Restart Mainmenu", gm.GameOver, gm);
        Buttons("Resume Restart Mainmenu", gm.GamePause, gm);
        // The level-complete panel differs by scene only in its first button: isNextfreelevel in
        // free levels, Next in career levels.
        Buttons((free ? "isNextfreelevel" : "Next") + " Restart Mainmenu rate_us RateUs CrazyCargo HillCoachBus MegaCoachBus OffraodMetroBus TukTukAuto USArmyRealDriver", gm.Levelcomplete, gm);
        Buttons("yesrate no_rate", gm.RateUs_panel, gm);
        // The career and free level roots are one shared array of ten objects. Level objects are
        // created active.
        gm.lvls = gm.freelvls = Enumerable.Range(1, 10).Select(n => Obj("Level" + n)).ToArray();

        // There are ten cameras, one for each level, and the first one starts as the current
        // camera in both modes.
        var cameras = Enumerable.Range(1, 10).Select(n => Obj("Camera" + n)).ToArray();
        foreach (var camera in cameras) camera.AddComponent<RCC_Camera>();
        if (free)
        {
            var mode = Obj("testmode2").AddComponent<testmode2>();
            mode.Cameras = cameras;
            mode.cam = cameras[0];
            Button("cameraChange", hud, mode);
        }
        else
        {
            var mode = Obj("testmode1").AddComponent<testmode1>();
            mode.Cameras1 = cameras;
            mode.cam1 = cameras[0];
            Button("camChange", hud, mode);
        }

        // control_freez comes before endfreez, so the finish's freeze is the one that stays.
        var bus = Zone("Bus", "newplayer");
        // The Bus is tagged "newplayer", so it is the host's default partner for enter, exit and
        // hit. Its scripts receive messages in the order they are added here.
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<RCC_CarControllerV3>();
        bus.AddComponent<control_freez>();
        bus.AddComponent<endfreez>().Hud = hud;
        // The fuel script drives the Hud/Fuel image and opens the GameOver panel when it fails the
        // level; waitTime is 60 in this scene.
        var tank = bus.AddComponent<filling>();
        tank.Levelfail = gm.GameOver;
        tank.cooldown = fuel;
        tank.coolingDown = true;
        tank.waitTime = 60;
        tank.Hud = hud;
        // Free levels add a third freeze script, which answers the FreeFinish zone.
        if (free) bus.AddComponent<endfreezfreeTime>().Hud = hud;

        // The Finish zone has only a tag and a collider; what happens at the finish comes from the
        // Bus's scripts when they get the zone's collider in OnTriggerEnter.
        Zone("Finish", "freez");
        if (free) Zone("FreeFinish", "freezfreetime");
        var exit = Zone("Exit").AddComponent<Finishgame>();
        exit.Levelcomplete = gm.Levelcomplete;
        exit.Hud = hud;
        var dropOff = Zone("DropOff").AddComponent<shiftingfromcar>();
        dropOff.Levelcomplete = gm.Levelcomplete;
        dropOff.HUD = hud;
        // Station and Stop are also bare tagged zones, handled by the Bus's scripts.
        Zone("Station", "fillingpoint");
        Zone("Stop", "stop");
        // The names listed are the walking riders that start hidden at each stop.
        BusStop<parking1>("BusStop1", "boy Girl");
        BusStop<parking2>("BusStop2", "brownman_anim brownman_anim_2 blueman_anim");
        BusStop<parking4>("BusStop4", "brownman_anim boy_anim daughter_anim mother");
        var crash = Zone("Crash").AddComponent<Gameovercartrigger>();
        crash.GameOver = gm.GameOver;
        crash.Hud = hud;
        crash.failreson = gm.failedtext;
        var wall = Zone("Wall").AddComponent<Gameovercartrigger2level>();
        wall.GameOver = gm.GameOver;
        wall.Hud = hud;
        wall.failreson = gm.failedtext;

        var walker = Zone("Civilian");
        walker.transform.position = new Vector3(10, 0, 0);
        walker.AddComponent<Animation>();
        // ToVehicle is not public, so it is set through reflection to the Bus's transform. If no
        // such field exists, GetField gives null and building the level throws.
        typeof(civilian).GetField("ToVehicle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(walker.AddComponent<civilian>(), bus.transform);
        // StartFreez is a separate root object handed to DestoryCivilian.
        walker.AddComponent<DestoryCivilian>().startfreez = Obj("StartFreez");
        Zone("Passenger").AddComponent<Destorypassenger>();
        // The Door zone is tagged "destroyed".
        Zone("Door", "destroyed");
        Obj("Coin").AddComponent<Rotator>();
        Obj("Terrain").AddComponent<EasyRoads3DTerrainID>().terrainid = "terrain";
    }

    /// <summary>A bus stop whose GameObject fields each get a child: the walking riders and ViewCam start hidden.</summary>
    static void BusStop<T>(string name, string walking) where T : MonoBehaviour, new()
    {
        var stop = Zone(name);
        var script = stop.AddComponent<T>();
        // Each public GameObject field of the stop script gets a child object named after the
        // field. A field named ViewCam, or one listed in walking, starts inactive, and every other
        // field starts active; for parking1 with "boy Girl", boy, Girl and ViewCam start hidden.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(script, Obj(field.Name, stop, field.Name != "ViewCam" && !walking.Split(' ').Contains(field.Name)));
    }
}
