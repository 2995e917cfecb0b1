/*
 * Drives the excavator level's scripts through their scene callbacks and checks which objects end
 * up active. The first test wires the hand-over-truck pour script to child nodes by hand and sends
 * it trigger-stay messages against a cube. Simulated time then plays three sand loads into the
 * truck, the tipper swap, and three mud pours that end the level. The second test builds the UI
 * handler with a manager, dots, textures and hints, and checks each button method's effect on
 * panels, attachments, the material and saved preferences.
 */
using UnityEngine;
using Xunit;

public class ExcavatorTests : World
{
    [Fact]
    public void ThreeTruckPoursSwapTheTipperAndThreeMudPoursEndTheLevel()
    {
        var gsh = Play(4);
        var hand = Node("Hand", gsh.gameObject);
        hand.AddComponent<BoxCollider>();
        var pour = hand.AddComponent<Hand_Over_Dump_Truck>();
        pour.inDumpTruck = true;
        pour.sandParticles = Node("Particles", hand);
        pour.sand_InHand = Node("SandInHand", hand);
        pour.sandDumped_Tipper = Node("Tipper", hand);
        pour.mudFall = Node("MudFall", hand);
        pour.sands_InDumpTruck = new GameObject[3];
        for (int i = 0; i < 3; i++) pour.sands_InDumpTruck[i] = Node("Slot" + i, hand);
        // The six effect and slot nodes start inactive, so every later active flag can only have
        // been set by the pour script.
        foreach (var go in new[] { pour.sandParticles, pour.sandDumped_Tipper, pour.mudFall, pour.sands_InDumpTruck[0], pour.sands_InDumpTruck[1], pour.sands_InDumpTruck[2] })
            go.SetActive(false);
        pour.bucket = Node("Bucket", hand);
        pour.arrow3 = Node("Arrow", hand);
        pour.camAnimated = Node("Camera", hand).AddComponent<Animation>();
        var cube = Node("Cube", gsh.gameObject).AddComponent<BoxCollider>();

        // The first stay comes before the bucket is tilted and must not start the particles.
        // Tilting the bucket to 40 degrees on the following line is what lets the later stays
        // pour.
        pour.arrow3.transform.localEulerAngles = new Vector3(70, 0, 0);
        hand.SendMessage("OnTriggerStay", cube);
        Assert.False(pour.sandParticles.activeSelf);
        pour.bucket.transform.localEulerAngles = new Vector3(40, 0, 0);
        // Each load lasts 2.1 s: a refill and a stay start sand without mud, slot `load` shows
        // after 1.1 s, and one more second passes.
        for (int load = 0; load < 3; load++)
        {
            pour.sand_InHand.SetActive(true);
            hand.SendMessage("OnTriggerStay", cube);
            Assert.True(pour.sandParticles.activeSelf && !pour.mudFall.activeSelf);
            Host.Run(1.1f);
            Assert.True(pour.sands_InDumpTruck[load].activeSelf);
            // Slot 2 must stay hidden for loads 0 and 1 and be shown on load 2. The expected value
            // (load < 2) is compared with "slot 2 is hidden".
            Assert.Equal(load < 2, !pour.sands_InDumpTruck[2].activeSelf);
            Host.Run(1f);
        }
        // About 0.6 s after the third load, the tipper replaces the slots. The camera's completion
        // clip has not started yet.
        Host.Run(0.6f);
        Assert.True(pour.sandDumped_Tipper.activeSelf);
        Assert.False(pour.sands_InDumpTruck[0].activeSelf || pour.camAnimated.IsPlaying("LevelCompleteAnim"));
        // Renaming the cube to "MudCube" moves the same stay message onto the mud-pour path.
        cube.name = "MudCube";
        for (int load = 0; load < 3; load++)
        {
            pour.sand_InHand.SetActive(true);
            hand.SendMessage("OnTriggerStay", cube);
            Assert.True(pour.mudFall.activeSelf);
            Host.Run(2.1f);
        }
        // The third mud pour starts the completion clip, and about 6 s later the handler's
        // complete dialog is shown.
        Assert.True(pour.camAnimated.IsPlaying("LevelCompleteAnim"));
        Host.Run(6.1f);
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void TheUiTogglesPanelsPicksToolsAndColoursAndShowsTheDaysHint()
    {
        // The preferences are set before the root is activated, because on its first frame the UI
        // applies the saved texture index: 2 selects excavatorTextures[2].
        PlayerPrefs.SetInt("Selected_level", 3);
        PlayerPrefs.SetInt("CurrentTexture", 2);
        var root = Node("ExcavatorUi");
        var ui = root.AddComponent<UIHnadler>();
        var manager = Node("Excavator", root).AddComponent<GameManager>();
        manager.buffleAttachment = Node("Buffle", root);
        manager.bucketAttachment = Node("Bucket", root);
        manager.ticksAttachment = Node("Ticks", root);
        ui.GameManagerhandler = manager;
        ui.colorslider = Node("ColorSlider", root);
        ui.colorslider.AddComponent<Animation>();
        ui.dot = new[] { Node("Dot0", root), Node("Dot1", root), Node("Dot2", root) };
        ui.mat = new Material();
        ui.excavatorTextures = new[] { new Texture(), new Texture(), new Texture() };
        ui.objHint = new[] { Node("Hint1", root), Node("Hint2", root), Node("Hint3", root) };
        foreach (var hint in ui.objHint) hint.SetActive(false);
        root.SetActive(true);
        Host.Frame();
        Assert.Same(ui.excavatorTextures[2], ui.mat.mainTexture);

        // Calling the toggle twice plays the open clip and then the close clip.
        ui.ShowHidePanelColor();
        Assert.True(ui.colorslider.GetComponent<Animation>().IsPlaying("ColorSliderOpenAnim"));
        ui.ShowHidePanelColor();
        Assert.True(ui.colorslider.GetComponent<Animation>().IsPlaying("ColorSliderCloseAnim"));

        // BucketActive shows only dot 1 and only the bucket attachment.
        ui.BucketActive();
        Assert.Equal(new[] { false, true, false }, new[] { ui.dot[0].activeSelf, ui.dot[1].activeSelf, ui.dot[2].activeSelf });
        Assert.Equal(new[] { false, true, false }, new[] { manager.buffleAttachment.activeSelf, manager.bucketAttachment.activeSelf, manager.ticksAttachment.activeSelf });

        // Redtexture applies texture 1 and saves index 1 as the current texture.
        ui.Redtexture();
        Assert.Same(ui.excavatorTextures[1], ui.mat.mainTexture);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentTexture"));

        // With Selected_level 3, the objective hint shown is objHint[2], one below the day.
        ui.CurrentObjective();
        Assert.True(ui.objHint[2].activeSelf);
        ui.CloseCurrentObjective();
        Assert.False(ui.objHint[2].activeSelf);
    }
}
