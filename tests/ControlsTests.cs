/*
 * Tests for switching between car and walking controls, hiding and showing the gameplay buttons,
 * the touchpad pause, and the car-door trigger. Each check reads the joystick's stopMovement flag
 * and the active state of the control panels. The door tests use the day-2 car door from the scene
 * and a hand-built door on level 1.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : World
{
    [Fact]
    public void ControlSwitchesMoveTheJoystickAndThePanels()
    {
        var gsh = Play(2);
        var stick = Joystick(gsh);
        gsh.loadCarControls();
        Assert.True(stick.stopMovement);
        Assert.True(gsh.vehicleControls.activeSelf);
        Assert.False(gsh.thirdPersonControl.activeSelf);
        gsh.loadThirdPersonControls();
        Assert.False(stick.stopMovement);
        Assert.False(gsh.vehicleControls.activeSelf);
        Assert.True(gsh.thirdPersonControl.activeSelf);

        gsh.hideAllControls();
        Assert.True(stick.stopMovement);
        Assert.False(gsh.gp_3.activeSelf);
        gsh.showAllControls();
        Assert.False(stick.stopMovement);
        Assert.True(gsh.gp_3.activeSelf);

        gsh.show_all_game_play_buttons();
        Assert.True(gsh.gp_1.activeSelf && gsh.gp_2.activeSelf);
        gsh.hide_all_game_play_buttons();
        Assert.False(gsh.gp_1.activeSelf || gsh.gp_2.activeSelf || gsh.gp_3.activeSelf);

        // take_touch hides the touchpad at once. It is back after 4.1 seconds.
        gsh.take_touch();
        Assert.False(gsh.Touchpad.activeSelf);
        Host.Run(4.1f);
        Assert.True(gsh.Touchpad.activeSelf);
    }

    [Fact]
    public void TheMotherEntersTheCarOnDayTwoOnly()
    {
        var gsh = Play(2);
        gsh.Ok_dailoug_pressed();
        // 4.1 seconds covers the day's opening delay, so the car and mother are placed before the
        // door is touched.
        Host.Run(4.1f);
        var door = gsh.playerCarEnter;
        // Only the mother's collider counts; the car touching its own door starts no fade.
        door.SendMessage("OnTriggerEnter", gsh.playerCar.GetComponent<Collider>());
        Assert.False(gsh.fadeToBlack.activeSelf);

        door.SendMessage("OnTriggerEnter", gsh.thirdPersonPlayer_Mother.GetComponent<Collider>());
        Assert.True(gsh.fadeToBlack.activeSelf);
        Host.Run(2.1f);
        // About 2 seconds after the fade starts, the car is drivable, the vehicle camera is on and
        // the walking mother is hidden.
        Assert.True(gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.True(gsh.vehicleCam.activeSelf);
        Assert.False(gsh.thirdPersonPlayer_Mother.activeSelf);
        Assert.True(gsh.vehicleControls.activeSelf);
    }

    [Fact]
    public void ElsewhereTheCarDoorOnlyFadesOrGivesWalkingControls()
    {
        var gsh = Play(1);
        var door = Node("Door", gsh.gameObject);
        door.AddComponent<BoxCollider>();
        var entering = door.AddComponent<PlayerEntering_Car>();
        entering.enableCarControls = true;
        gsh.loadCarControls();
        door.SendMessage("OnTriggerEnter", gsh.thirdPersonPlayer_Mother.GetComponent<Collider>());
        Host.Run(2.1f);
        // On level 1, enableCarControls alone shows the vehicle panel but leaves the car's
        // canControl off.
        Assert.False(gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.True(gsh.vehicleControls.activeSelf);

        entering.enableCarControls = false;
        entering.enableThirdPersonControl = true;
        // Turned back on so that the second entry can fire the trigger again.
        door.GetComponent<BoxCollider>().enabled = true;
        door.SendMessage("OnTriggerEnter", gsh.thirdPersonPlayer_Mother.GetComponent<Collider>());
        Host.Run(2.1f);
        Assert.True(gsh.thirdPersonControl.activeSelf);
        Assert.False(gsh.vehicleControls.activeSelf);
    }
}
