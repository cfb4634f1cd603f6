// The engine's part: the scenes of the build made in code, the frame loop, and the input read as
// typed commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of game time per frame: Engine.Frame adds it to the clock and sets Time.deltaTime,
    /// so "step 10" plays one second.
    /// </summary>
    public const float FrameLength = 0.1f;
    /// <summary>
    /// A builder's index is its build index for Engine.Load and SceneManager.LoadScene; Main loads
    /// 0 and the menu's buttons pass 1 and 3.
    /// </summary>
    public static readonly Action[] Scenes = { Menu, Game, End, HelpScreen };
    // Buttons by name; those of an unloaded scene are destroyed.
    static readonly Dictionary<string, (GameObject button, Action press)> buttons = new();

    /// <summary>
    /// The builders must be installed before Load, which calls scenes[index]; each line then read
    /// is one command, until the game quits or input ends.
    /// </summary>
    public static void Main()
    {
        Engine.scenes = Scenes;
        Engine.Load(0);
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Command(line);
    }

    /// <summary>
    /// Empty words are dropped, so a blank line does nothing. Each input command sets engine input
    /// and plays one frame; the engine clears keys and the right button at that frame's end, so a
    /// press lasts exactly one frame. Anything unmatched, including a failed when-condition, prints
    /// "cannot do".
    /// </summary>
    public static void Command(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            // The name must be known and its object neither destroyed nor inactive in the
            // hierarchy, which refuses buttons of an unloaded scene or under a hidden panel. A
            // name reused by a later scene, such as Quit, points to the newest button. The press
            // runs between frames; the following frame carries out a scene load it asked for.
            case "click" when word.Length == 2 && buttons.TryGetValue(word[1], out var b) && b.button && b.button.activeInHierarchy:
                b.press();
                Frame(1);
                break;
            case "mouse" when word.Length == 3:
                // Screen x and y become world x and z: the camera's ray goes straight down from
                // (x, 50, y), so "mouse -5 5" aims at (-5, 0, 5). The position lasts until the
                // next mouse command.
                Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
                Frame(1);
                break;
            // KeyCode has only C, E and Q, and the name match is case-sensitive, so "key e" is
            // refused.
            case "key" when word.Length == 2 && Enum.TryParse(word[1], out KeyCode key):
                Input.keys.Add(key);
                Frame(1);
                break;
            case "rclick":
                Input.rightButton = true;
                Frame(1);
                break;
            // Plays the given number of frames with no new input; zero or a negative count plays
            // none.
            case "step" when word.Length == 2:
                Frame(int.Parse(word[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine($"cannot do: {line}");
                break;
        }
    }

    /// <summary>
    /// Stops early once a frame sets Engine.quit, then reports it.
    /// </summary>
    static void Frame(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame(FrameLength);
        if (Engine.quit) Console.WriteLine("quit: the game has ended");
    }

    static void Show()
    {
        Console.WriteLine($"scene {Engine.scene}");
        // Only the game scene builds a GameController, so other scenes print just their objects.
        var gc = GameObject.FindGameObjectWithTag("GameController");
        if (gc)
        {
            var r = gc.GetComponent<ResourceManager>();
            Console.WriteLine($"food {r.eat.text} wood {r.wood.text} iron {r.iron.text} stone {r.Stone.text} units {gc.GetComponent<AllGameItems>().units.Count}");
        }
        foreach (var o in Engine.objects)
        {
            if (!o.activeInHierarchy) continue;
            // The first of these four components found gives the HP; an object with none prints no
            // HP.
            var hp = o.GetComponent<Unit_Script>()?.HP ?? o.GetComponent<RoundTrigger>()?.HP ?? o.GetComponent<Orc_script>()?.HP ?? o.GetComponent<Town>()?.HP;
            var material = o.GetComponent<MeshRenderer>()?.material;
            Console.WriteLine($"{o.name} {o.tag} {o.transform.position}{(material ? " " + material.name : "")}{(hp == null ? "" : $" HP {hp}")}");
        }
    }

    /// <summary>
    /// The new object joins the loaded scene at once. The parent is set before localPosition, so x
    /// and z are offsets from the parent; y is always 0.
    /// </summary>
    static GameObject Make(string name, float x, float z, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, 0, z);
        return o;
    }

    // Every collider but the map's is a trigger, and stands 2 high on the ground.
    static void Box(GameObject o, float size, bool isTrigger = true)
    {
        var c = o.AddComponent<Collider>();
        // The map's box is flat at y 0: Overlaps needs a strict overlap on each axis, so it raises
        // no trigger messages, yet the downward mouse ray still hits its top, as Raycast skips
        // trigger boxes. Trigger boxes span y 0 to 2.
        c.center = new Vector3(0, isTrigger ? 1 : 0, 0);
        c.size = new Vector3(size, isTrigger ? 2 : 0, size);
        c.isTrigger = isTrigger;
    }

    /// <summary>
    /// A button is a bare object under the parent; its action lives in the dictionary, and a later
    /// button of the same name replaces the entry.
    /// </summary>
    static void Button(string name, GameObject parent, Action press) => buttons[name] = (Make(name, 0, 0, parent), press);

    /// <summary>
    /// A child named HealthBar whose Image starts full, at fillAmount 1.
    /// </summary>
    static Image Bar(GameObject o) => Make("HealthBar", 0, 0, o).AddComponent<Image>();

    static void Animate(GameObject o, string state) => o.AddComponent<Animator>().state = state;

    static void Menu()
    {
        var menu = Make("Menu", 0, 0);
        var scenes = menu.AddComponent<SceneScript>();
        Button("Play", menu, () => scenes.SceneTransition(1));
        Button("Help", menu, () => scenes.SceneTransition(3));
        Button("Quit", menu, menu.AddComponent<Out>().PageButtonUP);
    }

    static void End()
    {
        var end = Make("End", 0, 0);
        var endGame = end.AddComponent<EndGame>();
        Button("Quit", end, () => endGame.Change(0));
    }

    static void HelpScreen()
    {
        var help = Make("Help", 0, 0);
        Button("Back", help, help.AddComponent<Help>().Back);
    }

    static void Game()
    {
        // A 200-wide map centred on the origin, so mouse positions from -100 to 100 hit it.
        Box(Make("map", 0, 0), 200, false);
        var camera = Make("Main Camera", 0, 0, tag: "MainCamera");
        camera.transform.position = new Vector3(0, 50, 0);
        camera.AddComponent<Camera>();
        var canvas = Make("Canvas", 0, 0);

        var gc = Make("GameController", 0, 0, tag: "GameController");
        gc.AddComponent<AllGameItems>();
        var resources = gc.AddComponent<ResourceManager>();
        resources.coolDown = 1;
        resources.eat = Make("Food", 0, 0, canvas).AddComponent<Text>();
        resources.wood = Make("Wood", 0, 0, canvas).AddComponent<Text>();
        resources.iron = Make("Iron", 0, 0, canvas).AddComponent<Text>();
        resources.Stone = Make("Stone", 0, 0, canvas).AddComponent<Text>();
        gc.AddComponent<MousePoint>();
        var creator = gc.AddComponent<ObjectCreator>();
        var spawn = gc.AddComponent<SpawnUnit>();
        // Spawned units appear at (10, 0, 0), where the spawn test expects its unit.
        spawn.spawnpointer = Make("SpawnPoint", 10, 0);
        // The unit prefab is out of the scene, so only its copies act.
        spawn.spawnobject = Unit();
        var panel = gc.AddComponent<Button_Panael>();
        panel.panel = Make("BuildPanel", 0, 0, canvas);
        var exit = gc.AddComponent<Exit>();
        // Each prefab is also a Resources entry under its name and gets a panel button of that
        // name; foreach gives each lambda its own prefab.
        foreach (var prefab in new[] { Building<Bilding>("Farm"), Building<BuildBaraks>("Barak"), Building<BuildTH>("TH") })
            Button(prefab.name, panel.panel, () => creator.CreateGameObject(prefab));
        Button("Build", canvas, () => panel.TogglePanel(panel.panel));
        Button("Menu", canvas, exit.Back);

        var tower = Make("Tower", 20, 10);
        var battle = tower.AddComponent<BattleTower>();
        battle.delayShoot = 1;
        battle.ShootElement = Make("ShootPoint", 0, 0, tower).transform;
        battle.ShootElement.localPosition = new Vector3(0, 2, 0);
        // The bullet is a prefab for the tower to copy, removed from the scene by Engine.Asset.
        battle.bullet = Make("Bullet", 0, 0);
        battle.bullet.AddComponent<Bullet>().Speed = 10;
        Box(battle.bullet, 0.2f);
        Engine.Asset(battle.bullet);
        var range = Make("Range", 0, 0, tower);
        // The range covers x 17 to 23 and z 7 to 13 around the tower at (20, 0, 10).
        Box(range, 6);
        range.AddComponent<TownTrigger>().twr = battle;

        // The skeleton's trigger covers x 7 to 13 and z -11 to -5.
        var skeleton = Make("Skeleton", 10, -8, tag: "Enamy");
        Box(skeleton, 6);
        var round = skeleton.AddComponent<RoundTrigger>();
        round.coolDown = 1;
        round.HealthBar = Bar(skeleton);
        skeleton.AddComponent<Sceleton>();
        Animate(skeleton, "whait");

        // The orc's trigger covers x 7 to 13 and z 5 to 11.
        var orc = Make("Orc", 10, 8, tag: "Orc");
        Box(orc, 6);
        var orcScript = orc.AddComponent<Orc_script>();
        orcScript.coolDown = 1;
        orcScript.HealthBar = Bar(orc);
        Animate(orc, "whait");

        // The enemy town hall's box covers x 18 to 22 and z -2 to 2.
        var town = Make("EnamyTH", 20, 0);
        Box(town, 4);
        town.AddComponent<Town>().coolDown = 1;
        town.AddComponent<EnamyTH>().target = town.transform;
    }

    static GameObject Unit()
    {
        var unit = Make("Unit", 0, 0, tag: "Unit");
        Box(unit, 1);
        var script = unit.AddComponent<Unit_Script>();
        // Set on the prefab, so every copy starts with it, since Copy clones components
        // memberwise.
        script.isSelected = true;
        script.coolDown = 1;
        script.Health_Bar = Bar(unit);
        Animate(unit, "Wait");
        Engine.Asset(unit);
        return unit;
    }

    // A ghost prefab in Resources: its script's three materials, a renderer and a trigger box.
    static GameObject Building<T>(string name) where T : MonoBehaviour, new()
    {
        // The tag is "Create" plus the name, such as "CreateFarm".
        var building = Make(name, 0, 0, tag: "Create" + name);
        var script = building.AddComponent<T>();
        foreach (var material in new[] { "Ghost", "GhostFalse", "Normal" })
            typeof(T).GetField(material).SetValue(script, new Material(material));
        building.AddComponent<MeshRenderer>();
        Box(building, 2);
        Engine.Asset(building, name);
        return building;
    }
}
