/*
 * Covers the sound manager that the splash scene creates. It carries over into the menu, and any
 * second instance removes itself. Its sliders, setters and play methods drive the audio listener,
 * its child audio sources and the saved volumes.
 */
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
        // One frame after the splash loads, the menu is the active scene and the manager is still
        // active.
        Host.Frame();
        Assert.Equal(GameScenes.Menu, SceneManager.GetActiveScene().buildIndex);
        Assert.True(sound && sound.gameObject.activeInHierarchy);

        var copy = Node("SecondSoundManager");
        copy.AddComponent<SoundManager_Script>();
        copy.SetActive(true);
        Host.Frame();
        // The second manager destroys itself, which Unity's object check reports as false, and the
        // static instance stays on the first one.
        Assert.False(copy);
        Assert.Same(sound, SoundManager_Script._instance);
    }
}

public class SoundTests : World
{
    [Fact]
    public void SlidersApplyAndSaveWhileSettersOnlyApplyAndEachSoundHasItsSource()
    {
        Host.Load(GameScenes.Splash);
        var sound = SoundManager_Script._instance;
        // Child 0 plays music, child 2 plays clicks and child 3 plays the fail or complete sound.
        var music = sound.transform.GetChild(0).GetComponent<AudioSource>();
        sound.volumeSilder.value = 0.3f;
        // The slider handlers apply the slider values and also save them.
        sound.changeVolume();
        sound.musicSilder.value = 0.4f;
        sound.changeMusic_Vol();
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.4f, music.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("savedVolume"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("savedMusicVolume"));

        // The setters apply a volume and move its slider, but save nothing, so the stored 0.3 and
        // 0.4 remain.
        sound.set_AudioListinerVolume(0.8f);
        sound.set_AudioListinerMusic(0.9f);
        Assert.Equal(new[] { 0.8f, 0.8f, 0.9f, 0.9f }, new[] { AudioListener.volume, sound.volumeSilder.value, music.volume, sound.musicSilder.value });
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("savedVolume"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("savedMusicVolume"));

        sound.playMusic_Sound(sound.gpSound);
        sound.buttonClickSound();
        sound.levelFail_Or_CompleteSound(sound.levelFail);
        Assert.True(music.isPlaying && music.clip == sound.gpSound);
        var click = sound.transform.GetChild(2).GetComponent<AudioSource>();
        var end = sound.transform.GetChild(3).GetComponent<AudioSource>();
        Assert.True(click.isPlaying && click.clip == sound.buttonClick);
        Assert.True(end.isPlaying && end.clip == sound.levelFail);
        sound.gp_Sound_Stop();
        sound.Stop_levelFail_Or_CompleteSound();
        Assert.False(music.isPlaying || end.isPlaying);
    }
}
