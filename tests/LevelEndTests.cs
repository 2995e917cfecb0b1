/*
 * Checks the gameplay handler's end-of-day flow: the complete and fail dialogs, the unlock
 * progress saved in preferences, ad requests, the rate dialog, the next, restart and home scene
 * loads, pausing, the countdown timer and the inspector test switches. Each test opens the
 * gameplay scene on a day through Play, calls handler methods, and then advances simulated time
 * with Host.Run or Host.Frame. The dialogs and time freezes appear after delays, not at the call
 * itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests : World
{
    [Fact]
    public void CompletingTheHighestDayUnlocksTheNextShowsTheDialogHidesTheDayAndFreezes()
    {
        var gsh = Play(1);
        // With 1f passed, the dialog is checked after 2.1 s. The other tests pass 0f and need only
        // one frame.
        gsh.level_complete_dailoug(1f);
        Host.Run(2.1f);
        Assert.True(gsh.level_complete.activeSelf);
        Assert.True(gsh.nextbtn.activeSelf);
        // Completing day 1 with nothing unlocked saves the unlock as 2, which is the day plus one.
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        // Child 1 of the levels parent is day 1's object, and completion hides it.
        Assert.False(gsh.totalLevels_Parent.transform.GetChild(1).gameObject.activeSelf);
        // The time scale is checked as near zero, not as exactly 0.
        Assert.True(Time.timeScale < 0.001f);
        // Exactly one ad request, with index 2, is recorded for the completion.
        Assert.Single(ConsoliGSSUtills.Requests, "showAd 2");
    }

    [Fact]
    public void ReplayingALowerDayUnlocksNothing()
    {
        // The unlock is already 3, and day 2 plus one does not exceed it, so it stays 3.
        PlayerPrefs.SetInt("unlockLevel", 3);
        var gsh = Play(2);
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        Assert.True(gsh.level_complete.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void DaySevenHasNoNextButton()
    {
        var gsh = Play(7);
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        Assert.True(gsh.level_complete.activeSelf);
        Assert.False(gsh.nextbtn.activeSelf);
    }

    [Fact]
    public void DayTenFirstShowsTheRateDialogWhoseButtonsOpenTheStoreOrTheCompleteDialog()
    {
        var gsh = Play(1);
        // The selected level is changed after the scene has loaded day 1, so the completion reads
        // day 10 and opens the rate dialog first.
        PlayerPrefs.SetInt("Selected_level", 10);
        ConsoliAds.Instance.rateUsAddress = "market://details?id=game";
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        Assert.True(gsh.rate_us_dialoug.activeSelf);
        Assert.False(gsh.level_complete.activeSelf);
        gsh.rateUSButton();
        Assert.Equal(new[] { "market://details?id=game" }, Host.OpenedUrls);
        // not_now_rate swaps the rate dialog for the complete dialog.
        gsh.not_now_rate();
        Assert.False(gsh.rate_us_dialoug.activeSelf);
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void NextLoadsTheNextDayWhileOneExistsElseTheMenu()
    {
        // From day 6, next saves day 7 and loads a fresh scene. The new handler shows child 7.
        var gsh = Play(6);
        gsh.next_button_pressed();
        Host.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Assert.NotSame(gsh, Gameplay_Script_Handler.gsh);
        Assert.True(Gameplay_Script_Handler.gsh.totalLevels_Parent.transform.GetChild(7).gameObject.activeSelf);

        // From day 7, next leaves the saved day at 7 and loads the menu instead.
        Gameplay_Script_Handler.gsh.next_button_pressed();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Host.Frame();
        Assert.Equal(GameScenes.Menu, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AFailShowsItsDialogFreezesAndStopsALaterCompletion()
    {
        var gsh = Play(1);
        // The fail dialog shows at once, and the freeze follows about 1 s later. A completion
        // requested afterwards neither shows its dialog nor raises the unlock from its default of
        // 1.
        gsh.level_fail_dailoug();
        Assert.True(gsh.level_fail.activeSelf);
        Assert.False(gsh.totalLevels_Parent.transform.GetChild(1).gameObject.activeSelf);
        Host.Run(1.05f);
        Assert.True(Time.timeScale < 0.001f);
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        Assert.False(gsh.level_complete.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
    }

    [Fact]
    public void OnlyTheFirstCompletionOfALoadCounts()
    {
        // The repeated completion and the later fail are both ignored. The result is one unlock to
        // 2, one ad request and no fail dialog.
        var gsh = Play(1);
        gsh.level_complete_dailoug(0f);
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        gsh.level_fail_dailoug();
        Host.Run(1.05f);
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(gsh.level_fail.activeSelf);
        Assert.Single(ConsoliGSSUtills.Requests, "showAd 2");
    }

    [Fact]
    public void PauseFreezesResumeRestartAndHomeReload()
    {
        // Loading the splash first creates the sound manager, which lives on into gameplay. Its
        // first child holds the music source.
        Host.Load(GameScenes.Splash);
        var gsh = Play(1);
        var music = SoundManager_Script._instance.transform.GetChild(0).GetComponent<AudioSource>();
        gsh.show_all_game_play_buttons();
        // Pausing shows the pause dialog, hides gp_1, stops the music, and about 0.5 s later
        // freezes time and requests ad 3.
        gsh.pause_game_play();
        Assert.True(gsh.pause_dailoug.activeSelf);
        Assert.False(gsh.gp_1.activeSelf || music.isPlaying);
        Host.Run(0.55f);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("showAd 3", ConsoliGSSUtills.Requests);
        gsh.resume_game_play();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(gsh.pause_dailoug.activeSelf);
        Assert.True(gsh.gp_1.activeSelf && gsh.gp_3.activeSelf && music.isPlaying);
        // A resume right after a pause still leaves the time scale at 1 once 0.55 s have passed,
        // so resume cancels the pending freeze.
        gsh.pause_game_play();
        gsh.resume_game_play();
        Host.Run(0.55f);
        Assert.Equal(1f, Time.timeScale);

        var stick = Joystick(gsh);
        // Restart clears the joystick's stopMovement flag before the gameplay scene reloads.
        stick.stopMovement = true;
        gsh.restart_game_play();
        Assert.False(stick.stopMovement);
        Host.Frame();
        Assert.NotSame(gsh, Gameplay_Script_Handler.gsh);
        Assert.Equal(GameScenes.Gameplay, SceneManager.GetActiveScene().buildIndex);
        // home resets any time scale to 1 before the menu loads.
        Time.timeScale = 0.1f;
        Gameplay_Script_Handler.gsh.home();
        Assert.Equal(1f, Time.timeScale);
        Host.Frame();
        Assert.Equal(GameScenes.Menu, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheTimerCountsDownTurnsRedStopsAndFailsAtZero()
    {
        var gsh = Play(1);
        var timer = gsh.GetComponent<TimeScript>();
        // The timer counts down one second at a time: 76 becomes 75, shown as "01:15". Starting
        // from 30, one second gives 29, shown as "00:29" in red.
        timer.TimerVal = 76;
        timer.enabled = true;
        Host.Run(1.01f);
        Assert.Equal("01:15", timer.TimerText.text);
        Assert.NotEqual(Color.red, timer.TimerText.color);
        timer.TimerVal = 30;
        Host.Run(1f);
        Assert.Equal("00:29", timer.TimerText.text);
        Assert.Equal(Color.red, timer.TimerText.color);
        // While Stop is set, the value and text stay at 29.
        timer.Stop = true;
        Host.Run(2f);
        Assert.Equal(29, timer.TimerVal);
        Assert.Equal("00:29", timer.TimerText.text);
        timer.Stop = false;
        // From 1, the count reaches zero within 1.5 s and opens the fail dialog.
        timer.TimerVal = 1;
        Assert.False(gsh.level_fail.activeSelf);
        Host.Run(1.5f);
        Assert.True(gsh.level_fail.activeSelf);
    }

    [Fact]
    public void TheInspectorSwitchesFailOrWithEscapeComplete()
    {
        var gsh = Play(1);
        // level_complete_test alone shows nothing. Only a press of Escape while it is set
        // completes the level.
        gsh.level_complete_test = true;
        Host.Run(1.1f);
        Assert.False(gsh.level_complete.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Host.Run(1.1f);
        Assert.True(gsh.level_complete.activeSelf);

        gsh = Play(2);
        // level_fail_test fails the level on the next frame and clears itself.
        gsh.level_fail_test = true;
        Host.Frame();
        Assert.True(gsh.level_fail.activeSelf);
        Assert.False(gsh.level_fail_test);
    }
}
