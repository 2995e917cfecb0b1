/*
 * Keeps one persistent sound object across scenes and drives its child AudioSources: child 0 plays
 * music, child 2 plays button clicks and child 3 plays level fail or complete sounds. The slider
 * handlers apply volumes and save them to PlayerPrefs, while the set_ methods apply a given value
 * and move the slider without saving.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager_Script : MonoBehaviour
{

    public static SoundManager_Script _instance;



    public Slider volumeSilder, musicSilder;

    public AudioClip mmSound, gpSound, buttonClick, levelFail, levelComplete;

    /// <summary>
    /// The first instance becomes _instance; any later one, such as a copy in a newly loaded scene,
    /// destroys its own GameObject so the existing object and its AudioSources keep playing.
    /// </summary>
    private void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
        }
        else if(_instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public void changeVolume()
    {
        // AudioListener.volume scales all audio, while the music slider changes only child 0.
        AudioListener.volume = volumeSilder.value;
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
    }

    public void changeMusic_Vol()
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
        PlayerPrefs.SetFloat("savedMusicVolume", musicSilder.value);
    }

    public void set_AudioListinerVolume(float volume)
    {
        AudioListener.volume = volume;
        volumeSilder.value = volume;
    }

    public void set_AudioListinerMusic(float volume)
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = volume;
        musicSilder.value = volume;
    }

    public void playMusic_Sound(AudioClip clip)
    {
        transform.GetChild(0).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void gp_Sound_Stop()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// After Stop, Play starts the clip from its beginning rather than where it stopped.
    /// </summary>
    public void gp_Sound_Resume()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void buttonClickSound()
    {
        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }


    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        transform.GetChild(3).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(3).GetComponent<AudioSource>().Play();
    }

    public void Stop_levelFail_Or_CompleteSound()
    {
        transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }





}
