/*
 * Immediately loads the scene at build index 1 when this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour {

    public bool vitalSplash, pelderixSplash, titanSplash, whiplashSplash, bribeVelSplash;
	
	void Start () {

        SceneManager.LoadScene(1);

    }
}
