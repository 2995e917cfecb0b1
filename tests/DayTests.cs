/*
 * Tests for a day's flow: the opening music and loading screen, the typed objective, the Ok press
 * that starts the timer and places the day's player, the fill bar on task spots, the objective
 * chain in taskHandler, and the finish trigger. Each test calls Play with a day number. Scene
 * objects are reached through totalLevels_Parent, whose child at the day's index holds that day's
 * spawn points and spots. Expected timings are checked by running Host just before and just after
 * each deadline.
 */
using UnityEngine;
using Xunit;

public class DayTests : World
{
    /// <summary>
    /// Child 0 of a day is the vehicle spawn and child 1 the walking spawn, as the spawn assertion
    /// below picks between them.
    /// </summary>
    static GameObject Child(Gameplay_Script_Handler gsh, int day, int index)
    {
        return gsh.totalLevels_Parent.transform.GetChild(day).GetChild(index).gameObject;
    }

    [Fact]
    public void TheDayStartsWithMusicAndTheLoadingScreenThenTypesItsObjective()
    {
        // Splash is loaded first so that SoundManager_Script._instance exists. timeScale is set to
        // 0.5 before Play to show that starting a day puts it back to 1.
        Host.Load(GameScenes.Splash);
        Time.timeScale = 0.5f;
        var gsh = Play(3);
        Assert.True(gsh.totalLevels_Parent.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(gsh.totalLevels_Parent.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(SoundManager_Script._instance.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gsh.loadingScreenObject.activeSelf);
        Assert.Contains("logScreen User started playing : 3", ConsoliGSSUtills.Requests);
        Host.Run(1.95f);
        Assert.False(gsh.objective_dailoug.activeSelf);
        // The loading screen lasts about 2 seconds: still up at 1.95, gone and replaced by the
        // objective at 2.05.
        Host.Run(0.1f);
        Assert.False(gsh.loadingScreenObject.activeSelf);
        Assert.True(gsh.objective_dailoug.activeSelf);
        Assert.StartsWith("Day 3:\n", GameScenes.DialogText(gsh.objective_dailoug, true));
        string full = "Day 3:\n" + gsh.objectiveText[2];
        // Text is typed at 0.08 seconds per character. With 50 characters, the full text needs 4
        // seconds: at 3.8 it is still short, and at 4.1 it is complete.
        Host.Run(0.08f * gsh.objectiveText[2].Length - 0.2f);
        Assert.NotEqual(full, GameScenes.DialogText(gsh.objective_dailoug, true));
        Host.Run(0.3f);
        Assert.Equal(full, GameScenes.DialogText(gsh.objective_dailoug, true));
    }

    [Theory]
    [InlineData(1, 4f)]
    [InlineData(2, 4f)]
    [InlineData(3, 0.1f)]
    [InlineData(4, 0f)]
    [InlineData(5, 0f)]
    [InlineData(6, 8f)]
    [InlineData(7, 0f)]
    public void OkStartsTheTimerTheButtonsAndTheDaysOpening(int day, float seconds)
    {
        var gsh = Play(day);
        gsh.Ok_dailoug_pressed();
        Assert.False(gsh.objective_dailoug.activeSelf);
        Assert.True(gsh.GetComponent<TimeScript>().enabled);
        // Indexed by day - 1: the mother walks on days 1 and 7, and day 2 and day 6 both drive the
        // car.
        var who = new[] { GameScenes.Mother, GameScenes.Car, GameScenes.Excavator, GameScenes.DumpTruck, GameScenes.TrailerTruck, GameScenes.Car, GameScenes.Mother }[day - 1];
        bool walking = who == GameScenes.Mother;
        if (seconds > 0) Assert.False(who.activeSelf);
        Host.Run(seconds + 0.05f);
        Assert.True(who.activeSelf);
        Assert.Equal(Child(gsh, day, walking ? 1 : 0).transform.position, who.transform.position);
        // Day 2 also shows the walking mother and third-person controls, since she must reach the
        // car first.
        if (walking || day == 2) Assert.True(GameScenes.Mother.activeSelf && gsh.thirdPersonControl.activeSelf);
        if (!walking && day != 2) Assert.Same(who, gsh.vehicleCam.GetComponent<RCC_Camera>().playerCar);
        if (day >= 4 && day <= 6) Assert.True(gsh.vehicleControls.activeSelf && who.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Equal(day == 3, gsh.excavator_controls.activeSelf);
        // For delays under 2 seconds this tops elapsed time up to about 2.05, so the gameplay
        // buttons are checked at that point.
        Host.Run(2f - seconds);
        Assert.True(gsh.gp_1.activeSelf && gsh.gp_2.activeSelf && gsh.gp_3.activeSelf);
    }

    [Fact]
    public void ACarFillsThePlainSpotsBarThenGetsTheNextObjectiveAndSpot()
    {
        var gsh = Play(2);
        gsh.Ok_dailoug_pressed();
        Host.Run(4.1f);
        GameObject spot = Child(gsh, 2, 3), next = Child(gsh, 2, 4);
        spot.SendMessage("OnTriggerEnter", gsh.playerCar.GetComponent<Collider>());
        Assert.True(gsh.imageParent.gameObject.activeSelf);
        Host.Run(1f);
        // A fill of 0.25 to 0.35 after one second puts a full bar at about 3 seconds; the next 2.5
        // seconds must be enough to finish the spot.
        Assert.InRange(gsh.imageFiller.fillAmount, 0.25f, 0.35f);
        Assert.True(Host.RunUntil(() => !spot.activeSelf, 2.5f));
        Assert.True(next.activeSelf);
        Assert.False(gsh.imageParent.gameObject.activeSelf);
        Host.Run(2f);
        Assert.Equal(gsh.secObjective[11], GameScenes.DialogText(gsh.secObjective_dailoug, false));
    }

    [Fact]
    public void LeavingEmptiesTheBarAndAFullFinalSpotEndsTheDay()
    {
        var gsh = Play(3);
        gsh.Ok_dailoug_pressed();
        Host.Run(2.1f);
        var spot = Child(gsh, 3, 2);
        var tagged = Node("Tagged", gsh.gameObject);
        tagged.tag = "Player";
        var walker = tagged.AddComponent<BoxCollider>();
        // Any collider whose object is tagged Player counts as the walker here.
        spot.SendMessage("OnTriggerEnter", walker);
        Host.Run(0.5f);
        Assert.True(gsh.imageFiller.fillAmount > 0.1f);
        spot.SendMessage("OnTriggerExit", walker);
        // Leaving empties the bar and hides the filler at once. It is still 0 half a second later,
        // so filling does not resume.
        Assert.Equal(0f, gsh.imageFiller.fillAmount);
        Assert.False(gsh.imageFiller.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.Equal(0f, gsh.imageFiller.fillAmount);

        spot.SendMessage("OnTriggerEnter", gsh.excavator.GetComponent<Collider>());
        // The excavator on day 3's final spot fills the bar until the gameplay buttons disappear.
        Assert.True(Host.RunUntil(() => !gsh.gp_1.activeSelf, 4f));
        Host.Frame();
        // The final spot stays active while the excavator is put away.
        Assert.True(spot.activeSelf);
        Assert.False(gsh.excavator.activeSelf);
        Host.Run(2.85f);
        Assert.False(gsh.level_complete.activeSelf);
        // Completion falls between 2.85 and 3.05 seconds later, and it comes with objective 33.
        Host.Run(0.2f);
        Assert.True(gsh.level_complete.activeSelf);
        Assert.Equal(gsh.secObjective[33], GameScenes.DialogText(gsh.secObjective_dailoug, false));
    }

    [Fact]
    public void TheWalkingMotherReportsAtOnceAndOpensTheNextTrigger()
    {
        var gsh = Play(1);
        gsh.Ok_dailoug_pressed();
        Host.Run(4.1f);
        var spot = Child(gsh, 1, 2);
        spot.SendMessage("OnTriggerEnter", GameScenes.Mother.GetComponent<Collider>());
        // The walking mother on day 1 needs no bar: the spot switches off at once and the next
        // trigger opens.
        Assert.False(spot.activeSelf);
        Assert.True(Child(gsh, 1, 3).activeSelf);
        Assert.True(gsh.secObjective_dailoug.activeSelf);
        Assert.False(gsh.imageParent.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, new[] { 6, 7, 8, 9 })]
    [InlineData(2, new[] { 11, 12, 13 })]
    [InlineData(3, new[] { 33 })]
    [InlineData(4, new[] { 34 })]
    [InlineData(5, new[] { 35 })]
    [InlineData(6, new[] { 35 })]
    public void TaskHandlerShowsTheDaysObjectivesThenPutsTheVehicleAway(int day, int[] objectives)
    {
        var gsh = Play(day);
        // Day 1 has no vehicle, so null skips the vehicle checks. Days 2 and 6 both use the car.
        var vehicle = new[] { null, gsh.playerCar, gsh.excavator, gsh.dumpTruck, gsh.trialeTruck, gsh.playerCar }[day - 1];
        vehicle?.SetActive(true);
        foreach (int objective in objectives)
        {
            Assert.True(vehicle == null || vehicle.activeSelf);
            gsh.taskHandler(day);
            Host.Run(2f);
            Assert.Equal(gsh.secObjective[objective], GameScenes.DialogText(gsh.secObjective_dailoug, false));
        }
        // Day 2 needs one more taskHandler call after its last objective before the car and camera
        // are put away.
        if (day == 2) gsh.taskHandler(day);
        if (vehicle != null) Assert.False(vehicle.activeSelf || gsh.vehicleCam.activeSelf);
    }

    [Fact]
    public void TheFinishTriggerStopsThePlayerPlaysItsCutsceneAndMessageThenCompletes()
    {
        var gsh = Play(1);
        var finish = Child(gsh, 1, 6);
        var end = finish.GetComponent<LevelCompletehandler>();
        end.HasCutSceneOnComplete = true;
        end.check = true;
        end.msg = "Well done";
        end.CutScene = Node("CutScene", gsh.gameObject);
        end.CutScene.SetActive(false);
        end.LevelFinishDialog = gsh.IntroductionDialog;
        finish.SetActive(true);
        GameScenes.Mother.SetActive(true);
        Host.Frame();
        finish.SendMessage("OnTriggerEnter", GameScenes.Mother.GetComponent<Collider>());
        // Entering freezes the mother's rigidbody and hides the finish marker's mesh at once.
        Assert.True(GameScenes.Mother.GetComponent<Rigidbody>().isKinematic);
        Assert.False(finish.GetComponent<MeshRenderer>().enabled);
        // Timeline from entry: the finish child shows and the mother and gp_2 hide by 2.55 s, the
        // cutscene shows by 4.05, the "Well done" dialog by 6.05, it hides by 7.55, and the level
        // completes by 8.6.
        Host.Run(2.55f);
        Assert.True(finish.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(gsh.gp_2.activeSelf || GameScenes.Mother.activeSelf);
        Host.Run(1.5f);
        Assert.True(end.CutScene.activeSelf);
        Host.Run(2f);
        Assert.True(gsh.IntroductionDialog.activeSelf);
        Assert.Equal("Well done", GameScenes.DialogText(gsh.IntroductionDialog, true));
        Host.Run(1.5f);
        Assert.False(gsh.IntroductionDialog.activeSelf);
        Host.Run(1.05f);
        Assert.True(gsh.level_complete.activeSelf);
    }
}
