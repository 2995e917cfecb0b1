/*
 * Exercises scene scripts whose references are filled by reflection. Wire gives each public
 * GameObject field a new child node. It gives each field typed as a Component a new child that
 * carries that component. The theories then drive the shop shelves, the mall item panel, the
 * cutscenes, the level handler's start modes and transformation, and a traffic car. They use
 * trigger messages, direct calls and simulated time, and assert which objects end up active.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneScriptTests : World
{
    static void Wire(Component script, GameObject root)
    {
        // GetFields without flags returns only public fields. Fields of other types, such as
        // arrays, numbers and flags, keep their defaults, so the tests set them by hand.
        foreach (var field in script.GetType().GetFields())
        {
            var node = Node(field.Name, root);
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, node);
            else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, node.AddComponent(field.FieldType));
        }
    }

    [Theory]
    [InlineData(typeof(Shopping3dCosmetics), "Cosmetics2D")]
    [InlineData(typeof(Shopping3dGrocery), "Grocery2D")]
    [InlineData(typeof(Shopping3dToys), "Toys2D")]
    public void AShelfOpensForThePlayerAndClosesOnceBothItemsArePicked(Type type, string shelf)
    {
        var root = Node("Shop");
        var shop = root.AddComponent(type);
        root.AddComponent<MeshRenderer>();
        Wire(shop, root);
        GameObject Field(string name) { return (GameObject)type.GetField(name).GetValue(shop); }
        foreach (var name in new[] { shelf, "ShoppingScroll", "BucketSet", "NextTrigger" }) Field(name).SetActive(false);
        // Everything is wired and hidden before the root is activated, so the shop's start-up code
        // already finds its references.
        root.SetActive(true);
        var player = Node("Player");
        player.tag = "Player";
        var collider = player.AddComponent<BoxCollider>();
        // For a Player-tagged collider, an enter and a stay open the shelf, the scroll and the
        // bucket set.
        root.SendMessage("OnTriggerEnter", collider);
        root.SendMessage("OnTriggerStay", collider);
        Assert.True(Field(shelf).activeSelf && Field("ShoppingScroll").activeSelf && Field("BucketSet").activeSelf);
        // Once item1 and item2 are inactive, the next stay closes the shelf, the scroll and FP,
        // disables the root renderer and shows NextTrigger.
        Field("item1").SetActive(false);
        Field("item2").SetActive(false);
        root.SendMessage("OnTriggerStay", collider);
        Assert.False(Field(shelf).activeSelf || Field("ShoppingScroll").activeSelf || Field("FP").activeSelf);
        Assert.False(root.GetComponent<MeshRenderer>().enabled);
        Assert.True(Field("NextTrigger").activeSelf);
    }

    [Fact]
    public void EachMallItemHidesItselfAndItsSlotAndEightClicksCloseThePanel()
    {
        var panel = Node("Mall");
        var mall = panel.AddComponent<Shopping_Mall_Item_Selection>();
        // There are nine items and slots, but only OnClickItem1 to OnClickItem8 are found by name.
        // Item 0 stays visible, and the eighth click hides the whole panel.
        mall.PurchasingItems = new GameObject[9];
        mall.Bucket = new GameObject[9];
        for (int i = 0; i < 9; i++) { mall.PurchasingItems[i] = Node("Item" + i, panel); mall.Bucket[i] = Node("Slot" + i, panel); }
        panel.SetActive(true);
        for (int i = 1; i <= 8; i++)
        {
            Assert.True(panel.activeSelf);
            typeof(Shopping_Mall_Item_Selection).GetMethod("OnClickItem" + i).Invoke(mall, null);
            Assert.False(mall.PurchasingItems[i].activeSelf || mall.Bucket[i].activeSelf);
        }
        Assert.False(panel.activeSelf);
        Assert.True(mall.PurchasingItems[0].activeSelf);
    }

    [Theory]
    [InlineData(typeof(HouseBuildCutScene), "Scene", 12f)]
    [InlineData(typeof(HouseShiftEndCutScene), null, 8f)]
    [InlineData(typeof(SandDumpCutSceneHandler), "ExcavatorAnim", 24f)]
    [InlineData(typeof(SandDumpTruck), "dumping", 11f)]
    public void ACutscenePlaysItsTimelineThenOpensTheCompleteDialog(Type type, string clip, float seconds)
    {
        // For each cutscene, 0.1 s before its length the dialog is absent, gp_1 is hidden and the
        // named clip plays on some Animation field. 0.1 s after its length the dialog appears. For
        // example, HouseBuildCutScene is not done at 11.9 s and is done at 12.1 s. A null clip
        // skips the clip check.
        var gsh = Play(1);
        gsh.show_all_game_play_buttons();
        var root = Node("Cutscene");
        var scene = root.AddComponent(type);
        Wire(scene, root);
        root.SetActive(true);
        Host.Run(seconds - 0.1f);
        Assert.False(gsh.level_complete.activeSelf);
        Assert.False(gsh.gp_1.activeSelf);
        if (clip != null) Assert.Contains(type.GetFields(), f => f.GetValue(scene) is Animation a && a.IsPlaying(clip));
        Host.Run(0.2f);
        Assert.True(gsh.level_complete.activeSelf);
    }

    /// <summary>
    /// Builds a hidden level with Player at (5, 0, 5), 3 targets and one mode flag set. The police
    /// vehicle gets a Body child. SimpleMom is moved under a rig after Model, Sparkles (with two
    /// hidden children) and a hidden Effect, so SimpleMom is rig child 3. MomControls gets a
    /// Buttons node with its first two of four children shown.
    /// </summary>
    static LevelHandler Level(string mode)
    {
        var root = Node("Level");
        var level = root.AddComponent<LevelHandler>();
        Wire(level, root);
        level.Player.position = new Vector3(5, 0, 5);
        level.TotalTargets = 3;
        level.shootingLevel = mode == "shooting";
        level.personLevel = mode == "person";
        level.vehicleLevel = mode == "vehicle";
        Node("Body", level.policeVehicle);
        var rig = Node("Rig", root);
        Node("Model", rig);
        var sparkles = Node("Sparkles", rig);
        Node("Effect", rig).SetActive(false);
        level.SimpleMom.transform.SetParent(rig.transform);
        for (int i = 0; i < 2; i++) Node("Sparkle" + i, sparkles).SetActive(false);
        var buttons = Node("Buttons", level.MomControls);
        for (int i = 0; i < 4; i++) Node("Button" + i, buttons).SetActive(i < 2);
        foreach (var go in new[] { level.FPSPlayer, level.FPSControls, level.policeVehicle, level.MomControls, level.vehicleControls, rig })
            go.SetActive(false);
        return level;
    }

    [Theory]
    [InlineData("shooting")]
    [InlineData("person")]
    [InlineData("vehicle")]
    public void TheStartModeSetsUpItsPlayerAtTheStartAndSwitchEngineRedoesIt(string mode)
    {
        var level = Level(mode);
        level.gameObject.SetActive(true);
        // Picks the object that should be placed at Player: the FPS player for shooting, SimpleMom
        // for person, and the vehicle's Body child for vehicle.
        var placed = new[] { level.FPSPlayer, level.SimpleMom, level.policeVehicle.transform.GetChild(0).gameObject }[mode == "shooting" ? 0 : mode == "person" ? 1 : 2];
        Assert.Equal(level.Player.position, placed.transform.position);
        Assert.True(placed.activeInHierarchy);
        Assert.Equal(mode == "shooting", level.FPSControls.activeSelf);
        Assert.Equal(mode == "person", level.MomControls.activeSelf);
        Assert.Equal(mode == "vehicle", level.vehicleControls.activeSelf);
        // Vehicle mode starts with 0 remaining targets and the others with 3. Each EnemyKilled
        // subtracts one, giving -1 or 2.
        Assert.Equal(mode == "vehicle" ? 0 : 3, level.RemainingTargets);
        level.EnemyKilled();
        Assert.Equal(mode == "vehicle" ? -1 : 2, level.RemainingTargets);

        // The vehicle is shown before the switch only in person mode. After SwitchEngine it is
        // shown only in vehicle mode. Person mode's count goes back to 3, while the other modes
        // keep theirs.
        level.policeVehicle.SetActive(mode == "person");
        level.SwitchEngine();
        Assert.Equal(mode == "vehicle", level.policeVehicle.activeSelf);
        Assert.Equal(mode == "person" ? 3 : mode == "vehicle" ? -1 : 2, level.RemainingTargets);
    }

    [Fact]
    public void TheTransformationSwapsInAFighterMomAndGivesTheFightButtons()
    {
        var gsh = Play(1);
        var level = Level("person");
        level.gameObject.SetActive(true);
        var rig = level.SimpleMom.transform.parent;
        // The transformation shows the Effect child (rig index 2) at Player and hides gp_1. The
        // next frame destroys SimpleMom.
        level.StartTransform();
        Assert.True(rig.GetChild(2).gameObject.activeSelf);
        Assert.Equal(level.Player.position, rig.GetChild(2).position);
        Assert.False(gsh.gp_1.activeSelf);
        Host.Frame();
        Assert.False(level.SimpleMom);
        Host.Run(1f);
        // The two Sparkles children switch on one second apart.
        Assert.True(rig.GetChild(1).GetChild(0).gameObject.activeSelf);
        Host.Run(1f);
        Assert.True(rig.GetChild(1).GetChild(1).gameObject.activeSelf);
        Host.Run(1.65f);
        // By 3.65 s, Sparkles is gone. Effect is now child 1, and the fighter clone is child 2 at
        // height 0.3.
        Assert.Equal(new[] { "Model", "Effect", "FighterMom(Clone)" }, new[] { rig.GetChild(0).name, rig.GetChild(1).name, rig.GetChild(2).name });
        Assert.Equal(0.3f, rig.GetChild(2).position.y, 3);
        Assert.True(rig.GetChild(2).gameObject.activeInHierarchy);
        Host.Run(0.2f);
        // 0.2 s later, gp_1 returns and fight buttons 2 and 3 are shown.
        Assert.True(gsh.gp_1.activeSelf);
        var buttons = level.MomControls.transform.GetChild(0);
        Assert.True(buttons.GetChild(2).gameObject.activeSelf && buttons.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void TrafficWaitsWhileThePlayerIsInFront()
    {
        var car = Node("Traffic");
        var spline = car.AddComponent<SWS.splineMove>();
        for (int i = 0; i < 8; i++) Node("Part" + i, car).AddComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>();
        car.AddComponent<TrafficScript>();
        car.SetActive(true);
        var player = Node("Player");
        var collider = player.AddComponent<BoxCollider>();
        // An untagged collider does not pause the spline. A Player-tagged one pauses it, keeps
        // part 3's rotator on and turns parts 4 to 7 off. Exit resumes the spline and turns those
        // four back on.
        car.SendMessage("OnTriggerEnter", collider);
        Assert.False(spline.paused);
        player.tag = "Player";
        car.SendMessage("OnTriggerEnter", collider);
        Assert.True(spline.paused);
        Assert.True(car.transform.GetChild(3).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled);
        for (int i = 4; i < 8; i++) Assert.False(car.transform.GetChild(i).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled);
        car.SendMessage("OnTriggerExit", collider);
        Assert.False(spline.paused);
        for (int i = 4; i < 8; i++) Assert.True(car.transform.GetChild(i).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled);
    }
}
