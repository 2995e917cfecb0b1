using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests : World
{
    [Fact]
    public void CompletingTheHighestDayUnlocksTheNextShowsTheDialogHidesTheDayAndFreezes()
    {
        var gsh = Play(1);
        gsh.level_complete_dailoug(1f);
        Host.Run(2.1f);
        Assert.True(gsh.level_complete.activeSelf);
        Assert.True(gsh.nextbtn.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(gsh.totalLevels_Parent.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Single(ConsoliGSSUtills.Requests, "showAd 2");
    }

    [Fact]
    public void ReplayingALowerDayUnlocksNothing()
    {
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
        PlayerPrefs.SetInt("Selected_level", 10);
        ConsoliAds.Instance.rateUsAddress = "market://details?id=game";
        gsh.level_complete_dailoug(0f);
        Host.Frame();
        Assert.True(gsh.rate_us_dialoug.activeSelf);
        Assert.False(gsh.level_complete.activeSelf);
        gsh.rateUSButton();
        Assert.Equal(new[] { "market://details?id=game" }, Host.OpenedUrls);
        gsh.not_now_rate();
        Assert.False(gsh.rate_us_dialoug.activeSelf);
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void NextLoadsTheNextDayWhileOneExistsElseTheMenu()
    {
        var gsh = Play(6);
        gsh.next_button_pressed();
        Host.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Assert.NotSame(gsh, Gameplay_Script_Handler.gsh);
        Assert.True(Gameplay_Script_Handler.gsh.totalLevels_Parent.transform.GetChild(7).gameObject.activeSelf);

        Gameplay_Script_Handler.gsh.next_button_pressed();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Host.Frame();
        Assert.Equal(GameScenes.Menu, SceneManager.GetActiveScene().buildIndex);
    }
}
