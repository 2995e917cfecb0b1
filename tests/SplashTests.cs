using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests : World
{
    [Fact]
    public void SplashLoadsTheMenuAndTheSoundManagerSurvivesAlone()
    {
        Host.Load(GameScenes.Splash);
        var sound = SoundManager_Script._instance;
        Host.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(sound && sound.gameObject.activeInHierarchy);

        var copy = Node("SecondSoundManager");
        copy.AddComponent<SoundManager_Script>();
        copy.SetActive(true);
        Host.Frame();
        Assert.False(copy);
        Assert.Same(sound, SoundManager_Script._instance);
    }
}
