/*
 * Scenario tests for the activities of level 1: the hose, vacuum and guitar swaps, the
 * trigger-driven vacuum and sprint buttons, the watering and timed task bars, the door and clothes
 * handlers, the fade, and the homework answers. Each test starts from Play(1) and keeps the
 * handler and its joystick. The mother is moved to (3, 0, 4) so that placements can be checked
 * against her. Time is advanced with Host.Frame, Host.Run and Host.RunUntil, and results are read
 * from active flags, slider values, sprites and audio sources.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit creates a new instance for every fact, so the constructor's Play(1) and joystick lookup
/// run again before each test.
/// </summary>
public class ActivityTests : World
{
    readonly Gameplay_Script_Handler gsh;
    readonly InvectorJoystick stick;

    public ActivityTests()
    {
        gsh = Play(1);
        stick = Joystick(gsh);
        // A position away from the origin makes the equality at the hose check meaningful: the
        // hose person has to be moved onto the mother, not just left at zero.
        GameScenes.Mother.transform.position = new Vector3(3, 0, 4);
    }

    [Fact]
    public void ActivitiesSwapInTheirMotherWithSoundAndGiveTheControlsBack()
    {
        gsh.sprayWater_ON();
        // stopMovement set on the joystick is how each activity is seen to take the controls away;
        // every matching Off call is expected to clear it again.
        Assert.True(gsh.hoseInHand_Person.activeSelf && gsh.taskslider.gameObject.activeSelf && stick.stopMovement);
        Assert.Equal(GameScenes.Mother.transform.position, gsh.hoseInHand_Person.transform.position);
        Assert.True(gsh.sprayWater.GetComponent<AudioSource>().isPlaying);
        gsh.sprayWater_OFF();
        Assert.False(gsh.hoseInHand_Person.activeSelf || stick.stopMovement || gsh.sprayWater.GetComponent<AudioSource>().isPlaying);

        gsh.Vaccuum_On();
        Assert.True(gsh.VaccumMan.activeSelf && gsh.vaccumbutton.GetComponent<AudioSource>().isPlaying && stick.stopMovement);
        gsh.Vaccum_Off();
        Assert.False(gsh.VaccumMan.activeSelf || stick.stopMovement);

        // Setting 0.7 first means the later equality with 0.1 proves that Guitar_Off writes the
        // slider value itself rather than keeping what was there.
        gsh.taskslider.value = 0.7f;
        gsh.Guitar_On();
        Assert.True(gsh.Guitar_Mom.activeSelf && gsh.Guitar_button.GetComponent<AudioSource>().isPlaying);
        gsh.Guitar_Off();
        Assert.False(gsh.Guitar_Mom.activeSelf || gsh.taskslider.gameObject.activeSelf || stick.stopMovement);
        Assert.Equal(0.1f, gsh.taskslider.value);
        // task_slider is expected to show the bar again after Guitar_Off hid it.
        gsh.task_slider();
        Assert.True(gsh.taskslider.gameObject.activeSelf);
    }

    [Fact]
    public void TriggersShowTheVacuumButtonAndHideSprintWhileThePlayerStays()
    {
        var spot = Node("Spot", gsh.gameObject);
        var vacuum = spot.AddComponent<VaccumOnOff>();
        vacuum.VacuumButton = gsh.vaccumbutton;
        var sprint = spot.AddComponent<Sprint_on>();
        sprint.Sprint_btn = Node("Sprint", gsh.gameObject);
        var player = GameScenes.Mother.GetComponent<Collider>();
        // A stay from the car's collider leaves the sprint button visible, so only the player's
        // collider is expected to count.
        spot.SendMessage("OnTriggerStay", gsh.playerCar.GetComponent<Collider>());
        Assert.True(sprint.Sprint_btn.activeSelf);
        spot.SendMessage("OnTriggerEnter", player);
        spot.SendMessage("OnTriggerStay", player);
        Assert.True(gsh.vaccumbutton.activeSelf);
        Assert.False(sprint.Sprint_btn.activeSelf);
        // After exit, the sprint button is shown again, which restores what entering and staying
        // hid.
        spot.SendMessage("OnTriggerExit", player);
        Assert.True(sprint.Sprint_btn.activeSelf);
    }

    [Fact]
    public void WateringDrainsTheSliderOnlyOnWaterThenCompletes()
    {
        var hose = Node("Hose", gsh.gameObject).AddComponent<ValueOfSlider>();
        // The water sits 5 units ahead on z, so a 4-unit ray cannot reach it; the first frame must
        // leave the value at 0.02.
        hose.rayDistance = 4;
        var water = Node("Water", gsh.gameObject);
        water.transform.position = new Vector3(0, 0, 5);
        water.AddComponent<BoxCollider>();
        gsh.taskslider.gameObject.SetActive(true);
        gsh.taskslider.value = 0.02f;
        Host.Frame();
        Assert.Equal(0.02f, gsh.taskslider.value);
        // Tagged but still out of reach, the value stays at 0.02. Both the tag and the distance
        // are needed before draining starts.
        water.tag = "water";
        Host.Frame();
        Assert.Equal(0.02f, gsh.taskslider.value);
        hose.rayDistance = 10;
        Host.Frame();
        // With a 10-unit ray, one frame drains 0.004: from 0.02 to 0.016, compared to four decimal
        // places.
        Assert.Equal(0.016f, gsh.taskslider.value, 4);
        Host.Run(0.1f);
        Assert.False(gsh.taskslider.gameObject.activeSelf);
        // Finishing hides the bar and the spray but keeps the joystick stopped until
        // showAllControls runs on the next frame.
        Assert.True(stick.stopMovement && !gsh.sprayWater.activeSelf);
        gsh.showAllControls();
        Host.Frame();
        Assert.False(stick.stopMovement);
        Host.Run(2f);
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void TheTimedBarDrainsThenHidesAndRefills()
    {
        var slider = gsh.taskslider;
        slider.value = 1;
        // The component is added while the bar is inactive, so it starts working only when
        // SetActive(true) runs its start-up at once. That start-up already takes the value from 1
        // to 0.95.
        slider.gameObject.AddComponent<TaskSlider>().Task_Slider = slider;
        slider.gameObject.SetActive(true);
        Assert.Equal(0.95f, slider.value, 4);
        Host.Run(1.01f);
        // About one second later the bar reads 0.7, 0.25 below the first step.
        Assert.Equal(0.7f, slider.value, 4);
        // Within a further 4 seconds the bar must hide itself and be refilled to 1.
        Assert.True(Host.RunUntil(() => !slider.gameObject.activeSelf, 4f));
        Assert.Equal(1f, slider.value);
    }

    [Fact]
    public void TheDoorButtonOpensTheHousesDoorAndClothesSwap()
    {
        // House number 1 selects Door[1]. Door[0] must keep its animator off, which shows the
        // index picks a single door.
        GameConstants.HouseNo = 1;
        gsh.DoorOpenBtnPressed();
        Assert.True(gsh.Door[1].GetComponent<Animator>().enabled && gsh.Door[1].GetComponent<BoxCollider>().isTrigger);
        Assert.False(gsh.Door[0].GetComponent<Animator>().enabled || gsh.DoorOpenBtn.activeSelf);

        gsh.fireFighterClothesHandler();
        Assert.True(gsh.fireFighterClothes.activeSelf && !gsh.civilClothes.activeSelf);
        // Assert.Same checks that the shared pants material now holds the very texture instance of
        // the chosen outfit.
        Assert.Same(gsh.firefighterClothes_tex, gsh.pantsMaterial.mainTexture);
        gsh.civilClothesHandler();
        Assert.True(gsh.civilClothes.activeSelf && !gsh.fireFighterClothes.activeSelf);
        Assert.Same(gsh.civilClothes_tex, gsh.pantsMaterial.mainTexture);
    }

    [Fact]
    public void TheFadeShowsAnimatesThenHides()
    {
        gsh.StartCoroutine(gsh.initFadeToBlack(1f));
        Assert.True(gsh.fadeToBlack.activeSelf);
        Host.Run(2.05f);
        // After 2.05 seconds the animator's fadeToBlack flag is set while the overlay is still
        // shown; it is hidden within 2 more seconds.
        Assert.True(gsh.fadeToBlack.GetComponent<Animator>().GetBool("fadeToBlack"));
        Assert.True(gsh.fadeToBlack.activeSelf);
        Host.Run(2f);
        Assert.False(gsh.fadeToBlack.activeSelf);
    }

    [Fact]
    public void HomeworkCountsRightPicksOnlyAndCompletesAtThree()
    {
        var study = Node("Study", gsh.gameObject);
        var homework = study.AddComponent<HomeWorkHandler>();
        homework.mStudyCanvas = study;
        homework.Ok_Button = Node("Ok", study);
        homework.Ok_Button.SetActive(false);
        homework.RightButtons = new Button[3];
        homework.WrongButtons = new Button[3];
        // Three right and three wrong slots, each with its own sprite instance, so Assert.Same can
        // tell which sprite was applied.
        homework.RightTexture = new[] { new Sprite(), new Sprite(), new Sprite() };
        homework.WrongTextures = new[] { new Sprite(), new Sprite(), new Sprite() };
        for (int i = 0; i < 3; i++)
        {
            homework.RightButtons[i] = Node("Right" + i, study).AddComponent<Button>();
            homework.RightButtons[i].gameObject.AddComponent<Image>();
            homework.WrongButtons[i] = Node("Wrong" + i, study).AddComponent<Button>();
            homework.WrongButtons[i].gameObject.AddComponent<Image>();
        }
        // Answer 5 is asserted to mark wrong slot 2 with its wrong sprite.
        homework.CompareAnswer(5);
        Assert.Same(homework.WrongTextures[2], homework.WrongButtons[2].GetComponent<Image>().overrideSprite);
        // Answer 1 marks right slot 1 with its right sprite and disables only wrong slot 1; wrong
        // slot 0 stays clickable.
        homework.CompareAnswer(1);
        Assert.Same(homework.RightTexture[1], homework.RightButtons[1].GetComponent<Image>().overrideSprite);
        Assert.False(homework.WrongButtons[1].interactable);
        Assert.True(homework.WrongButtons[0].interactable);
        homework.CompareAnswer(0);
        // Right answers picked so far are 1, 0 and 0 again. If the repeat counted, the total would
        // reach three and Ok would show; the next check proves it does not.
        homework.CompareAnswer(0);
        homework.Complete_Pressed();
        Assert.False(homework.Ok_Button.activeSelf || gsh.fadeToBlack.activeSelf);
        // The third distinct right answer reveals Ok. Pressing it starts the fade, hides the study
        // canvas and completes the level about 2 seconds later.
        homework.CompareAnswer(2);
        Assert.True(homework.Ok_Button.activeSelf);
        homework.Complete_Pressed();
        Assert.True(gsh.fadeToBlack.activeSelf);
        Assert.False(study.activeSelf);
        Host.Run(2.05f);
        Assert.True(gsh.level_complete.activeSelf);
    }
}
