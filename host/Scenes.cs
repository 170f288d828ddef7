// The scenes as the host builds them: the objects that each scene index holds, wired as the editor
// wires them. Scene 4, the test scene, holds nothing that the scripts need.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    internal static void Build(int index)
    {
        if (index == 0) Splash();
        else if (index == 1) Menu();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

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
        foreach (var name in names.Split(' ')) Button(name, parent, target);
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static void Splash()
    {
        Obj("loadsplash").AddComponent<loadsplash>().delayTime = 3;
        Obj("AAA").AddComponent<AAA>();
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
        ui.cars = new[] { Obj("Car0", ui.ShowRoom), Obj("Car1", ui.ShowRoom, false), Obj("Car2", ui.ShowRoom, false) };
        ui.lock_car = Obj("lock_car", ui.ShowRoom, false);
        ui.lock_text_pannel = Obj("lock_text_pannel", ui.ShowRoom, false);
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
        for (int n = 1; n <= 10; n++)
        {
            var level = Button("loadlevel" + n, ui.LevelsPanne, ui, open: n == 1);
            var freeLevel = Button("loadlevel" + n + "a", ui.levelselectionfree, ui, open: n == 1);
            if (n == 1) continue;
            career.Add(level);
            free.Add(freeLevel);
        }
        var unlock = Obj("Levelunlock").AddComponent<Levelunlock>();
        unlock.LevelsToUnlock = career;
        unlock.LevelsToUnlocksfree = free;
        var unlockFree = Obj("Levelunlockfreetime").AddComponent<Levelunlockfreetime>();
        unlockFree.LevelsToUnlock = career;
        unlockFree.LevelsToUnlocksfree = free;
    }
}
