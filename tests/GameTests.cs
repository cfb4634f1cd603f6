/*
 * Drives the example through Program.Command exactly as typed lines, so every test plays whole
 * frames of the real scene builders against the stub engine. The constructor runs before each
 * test: it resets GlobalVar's static fields, gives 1000 of each resource and reloads the menu.
 * Because the engine and Input are static too, tests cannot run side by side. Assertions read the
 * loaded scene through Engine.objects, where copies carry a "(Clone)" suffix and prefabs are
 * absent, and through the GlobalVar counters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// GlobalVar and the engine are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scenes and plays them with its typed commands.
public class GameTests
{
    /// <summary>
    /// Every public GlobalVar field gets false if it is bool and a boxed int 0 otherwise;
    /// mousePosition is reset because it lasts across frames and so across tests.
    /// </summary>
    public GameTests()
    {
        foreach (var f in typeof(GlobalVar).GetFields()) f.SetValue(null, f.FieldType == typeof(bool) ? false : 0);
        GlobalVar.EatCount = GlobalVar.WoodCount = GlobalVar.IronCount = GlobalVar.StoneCount = 1000;
        Input.mousePosition = default;
        Engine.quit = false;
        Engine.scenes = Program.Scenes;
        Engine.Load(0);
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Program.Command(line);
    }

    /// <summary>
    /// Copies are named with "(Clone)", which tells them from the panel button named after the
    /// building; prefabs have left Engine.objects and are never found.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    /// <summary>
    /// Counts inactive objects too.
    /// </summary>
    static int Tagged(string tag) => Engine.objects.Count(o => o.tag == tag);
    /// <summary>
    /// Food, wood, iron, stone, in that order; a new array on every read, so a saved value is a
    /// snapshot.
    /// </summary>
    static int[] Resources => new[] { GlobalVar.EatCount, GlobalVar.WoodCount, GlobalVar.IronCount, GlobalVar.StoneCount };
    /// <summary>
    /// Needs an active GameController, so it works only in the game scene.
    /// </summary>
    static List<GameObject> Units => GameObject.FindGameObjectWithTag("GameController").GetComponent<AllGameItems>().units;

    [Fact]
    public void Menu_buttons_load_their_scenes()
    {
        var scenes = new List<int>();
        foreach (var button in new[] { "Play", "Menu", "Help", "Back" })
        {
            Play("click " + button);
            scenes.Add(Engine.scene);
        }
        // Each click plays one frame, which carries out the load: Play gives 1, Menu 0, Help 3,
        // Back 0.
        Assert.Equal(new[] { 1, 0, 3, 0 }, scenes);
    }

    [Fact]
    public void Quit_ends_the_run_on_the_menu_and_the_end_screen()
    {
        Play("click Quit");
        Assert.True(Engine.quit);
        Engine.quit = false;
        // Loads the end screen directly; quit is cleared first so the second assertion proves the
        // end screen's own Quit.
        Engine.Load(2);
        Play("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Build_hides_and_shows_the_panel()
    {
        // Build hides the panel, which starts shown, so its Farm button is inactive in the
        // hierarchy and that click is refused.
        Play("click Play", "click Build", "click Farm");
        Assert.False(Find("BuildPanel").activeSelf);
        Assert.Null(Find("Farm(Clone)"));
        Play("click Build");
        Assert.True(Find("BuildPanel").activeSelf);
    }

    [Theory]
    [InlineData("Farm", "CompleteFarm", 300)]
    [InlineData("Barak", "CompleteBarak", 250)]
    [InlineData("TH", "CompleteTH", 300)]
    public void A_ghost_follows_the_mouse_and_E_places_it(string building, string tag, int cost)
    {
        // The mouse ray hits the map at (-5, 0, 5), which the ghost should follow.
        Play("click Play", "click " + building, "mouse -5 5");
        var ghost = Find(building + "(Clone)");
        Assert.Equal("Ghost", ghost.GetComponent<MeshRenderer>().material.name);
        Assert.Equal(new Vector3(-5, 0, 5), ghost.transform.position);
        // Taken after the mouse frame, so the difference is only what E takes.
        int before = Resources.Sum();
        Play("key E");
        Assert.Equal((tag, "Normal"), (ghost.tag, ghost.GetComponent<MeshRenderer>().material.name));
        Assert.Equal(cost, before - Resources.Sum());
        Assert.Equal(1, Tagged(tag));
    }

    [Fact]
    public void A_farm_and_a_town_hall_raise_all_four_resources()
    {
        // The farm spans x -6 to -4 and the town hall x -11 to -9, so they do not overlap; step 1
        // lets placement settle before the baseline.
        Play("click Play", "click Farm", "mouse -5 5", "key E", "click TH", "mouse -10 0", "key E", "step 1");
        var before = Resources;
        // 30 frames are 3 seconds.
        Play("step 30");
        Assert.All(Resources.Zip(before), r => Assert.True(r.First > r.Second));
        Assert.Equal(GlobalVar.EatCount.ToString(), Find("Food").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void C_spawns_a_unit_for_50_food()
    {
        Play("click Play", "key C", "step 1");
        Assert.Equal(950, GlobalVar.EatCount);
        // "key C" plays one frame and "step 1" another.
        Assert.Equal(new Vector3(10, 0, 0), Assert.Single(Units).transform.position);
    }

    [Fact]
    public void Right_click_sends_the_unit_to_the_point()
    {
        // (10, 0, 0) and (0, 0, 10) are as far from the origin as each other.
        Play("click Play", "key C", "mouse 0 10", "rclick", "step 1200");
        Assert.Equal(new Vector3(0, 0, 10), Assert.Single(Units).transform.position);
    }

    [Fact]
    public void Skeleton_and_orc_chase_and_fight_and_the_dead_are_removed()
    {
        // (10, -5.2) lies inside the skeleton's trigger, z -11 to -5; 600 frames are 60 seconds.
        Play("click Play", "key C", "mouse 10 -5.2", "rclick", "step 600");
        var unit = Assert.Single(Units).GetComponent<Unit_Script>();
        Assert.Null(Find("Skeleton"));
        Assert.InRange(unit.HP, 1, 99);
        // (10, 5.2) lies inside the orc's trigger, z 5 to 11; a destroyed unit reads false.
        Play("mouse 10 5.2", "rclick", "step 1000");
        Assert.InRange(Find("Orc").GetComponent<Orc_script>().HP, 1, 199);
        Assert.False(unit);
        Assert.Empty(Units);
    }

    [Fact]
    public void The_tower_kills_a_unit_in_range_with_four_bullets()
    {
        // (17.3, 7.3) lies inside the tower's range, x 17 to 23 and z 7 to 13.
        Play("click Play", "key C", "mouse 17.3 7.3", "rclick");
        var unit = Assert.Single(Units).GetComponent<Unit_Script>();
        var hp = new List<float>();
        // HP is sampled each frame until the destroyed unit reads false, capped at 1000 frames.
        for (int i = 0; i < 1000 && unit; i++)
        {
            hp.Add(unit.HP);
            Play("step 1");
        }
        Assert.Equal(new[] { 100f, 75f, 50f, 25f }, hp.Distinct());
        Assert.False(unit);
        Assert.Empty(Units);
    }

    [Fact]
    public void A_unit_inside_the_enemy_town_hall_wears_it_down_and_scene_2_loads()
    {
        // (18.2, 0) lies inside the enemy town hall's box, x 18 to 22 and z -2 to 2.
        Play("click Play", "key C", "mouse 18.2 0", "rclick", "step 700");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void A_unit_gone_with_a_scene_load_leaves_the_new_town_hall_whole()
    {
        // The unit fights for 610 frames before Menu and Play rebuild scene 1; the new town hall
        // must then stay at 100 HP for 50 frames.
        Play("click Play", "key C", "mouse 18.2 0", "rclick", "step 610", "click Menu", "click Play", "step 50");
        Assert.Equal((1, 100), (Engine.scene, Find("EnamyTH").GetComponent<Town>().HP));
    }

    [Theory]
    [InlineData("Farm", nameof(GlobalVar.EatCount))]
    [InlineData("Barak", nameof(GlobalVar.WoodCount))]
    [InlineData("TH", nameof(GlobalVar.StoneCount))]
    public void E_with_too_little_places_nothing_and_takes_nothing(string building, string resource)
    {
        // 299 is below each building's price; the other resources stay at 1000.
        typeof(GlobalVar).GetField(resource).SetValue(null, 299);
        Play("click Play", "click " + building, "mouse -5 5");
        var before = Resources;
        Play("key E", "step 1");
        Assert.Equal("Create" + building, Find(building + "(Clone)").tag);
        Assert.Equal(before, Resources);
    }

    [Fact]
    public void A_ghost_over_another_collider_shows_GhostFalse_and_E_places_nothing()
    {
        // The second ghost spans x -6.5 to -4.5 and overlaps the placed farm at -6 to -4.
        Play("click Play", "click Farm", "mouse -5 5", "key E", "click Farm", "mouse -5.5 5", "key E");
        // Last picks the second ghost, since the placed farm keeps the same name.
        var ghost = Engine.objects.Last(o => o.name == "Farm(Clone)");
        Assert.Equal(("CreateFarm", "GhostFalse"), (ghost.tag, ghost.GetComponent<MeshRenderer>().material.name));
        Assert.Equal(1, GlobalVar.FarmCount);
    }

    [Theory]
    [InlineData("Farm")]
    [InlineData("Barak")]
    [InlineData("TH")]
    public void Q_removes_the_ghost_and_ends_placement(string building)
    {
        Play("click Play", "click " + building, "key Q", "step 1");
        Assert.Null(Find(building + "(Clone)"));
        var before = Resources;
        Play("key E", "step 1");
        Assert.Equal(before, Resources);
    }

    [Fact]
    public void The_tower_shoots_the_next_unit_once_its_target_has_died()
    {
        Play("click Play", "key C", "mouse 17.3 7.3", "rclick", "step 900");
        Assert.Empty(Units);
        // The mouse still points at (17.3, 7.3), so rclick sends the new unit into range.
        Play("key C", "step 1", "rclick", "step 900");
        Assert.Empty(Units);
        // Tagged counts inactive objects too; the unit prefab is out of Engine.objects, so 0 means
        // no unit is left.
        Assert.Equal(0, Tagged("Unit"));
    }
}
