/*
 * Ends a level when a "Player"-tagged object enters this trigger: the player's physics is frozen
 * and this marker hidden, the first child is shown for 1.5 seconds, an optional cut-scene and
 * message dialog play, and the shared level-complete dialog opens. The level number read in Start
 * adds a camera step on level 7, and check decides whether the player object is switched off after
 * 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletehandler : MonoBehaviour
{

    public GameObject Arrow;
    public bool check;
    public bool HasCutSceneOnComplete;
    public GameObject CutScene;
    public GameObject LevelFinishDialog;
    public string msg;
    public GameObject Camera;
    public int selectedLevel_Prefs;
    // Start is called before the first frame update
    void Start()
    {
		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level",1);

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(ShowParticles());
            // Kinematic stops physics from moving the player while the sequence runs.
            other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(DisablePlayer(other));
        }

    }
    IEnumerator DisablePlayer(Collider other)
    {
        yield return new WaitForSeconds(2.5f);
        if (check)
        {
        other.gameObject.SetActive(false);
        }
    }
    IEnumerator ShowParticles()
    {
        // Without a cut-scene the dialog opens after 2.5 + 1.5 = 4 seconds; level 7 first waits 4
        // more seconds before its camera turns on, for 8.
        if(selectedLevel_Prefs==7)
        {
        yield return new WaitForSeconds(4f);
        Camera.SetActive(true);
        }
        yield return new WaitForSeconds(2.5f);
        transform.GetChild(0).gameObject.SetActive(true);
        Gameplay_Script_Handler.gsh.gp_2.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        transform.GetChild(0).gameObject.SetActive(false);
        if (HasCutSceneOnComplete)
        {
            CutScene.SetActive(true);
            yield return new WaitForSeconds(2f);
            LevelFinishDialog.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = msg;
            LevelFinishDialog.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            LevelFinishDialog.SetActive(false);
            Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
        }
        else
        {
            Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
        }

    }

}
