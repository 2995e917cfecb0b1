/*
 * Runs a task checkpoint trigger: a car or "Player"-tagged collider inside it fills the shared
 * progress bar, and a full bar either completes the level on the final spot or reports the task to
 * taskHandler, enables the next trigger and deactivates this one. A third-person character
 * completes the task on touch without the bar. Leaving the trigger resets the bar and clears
 * inParkingSpot, which ends the fill loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelTaskHandler : MonoBehaviour
{
    public Image imageParent;
    public Image imageFiller;
    public bool inParkingSpot;
    public bool levelCompleted;
    public bool finalSpot;
    public GameObject spawnNextTrigger;
    public GameObject OnFireObject;
    public GameObject[] CutScenes;
    public bool IncreasedTaskCheck;
    public GameObject IncreasedTask;
    
    // Start is called before the first frame update
    void Start()
    {
        // The bar images come from Gameplay_Script_Handler, so every checkpoint shares one
        // progress bar.
        imageParent = Gameplay_Script_Handler.gsh.imageParent;
        imageFiller = Gameplay_Script_Handler.gsh.imageFiller;
    }

    IEnumerator delayedUpdateHandler()
    {
        // Each step adds 0.005 and waits 0.01 seconds before starting a fresh instance, so an
        // empty bar needs 200 steps, at least two seconds. The waiting instance then runs the
        // checks below; while the bar is still below 1 it lands in the LOOP5 branch and ends.
        if (imageFiller.fillAmount < 1f && inParkingSpot && levelCompleted == false)
        {
            imageFiller.fillAmount += 0.005f;
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(delayedUpdateHandler());
            Debug.Log("LOOP1");
        }
        if (imageFiller.fillAmount == 1 && finalSpot && inParkingSpot && levelCompleted == false)
        {
            imageFiller.fillAmount = 0;
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            StopCoroutine(delayedUpdateHandler());

            StartCoroutine(deleyedLevelComplete());
            Debug.Log("LOOP2");
            
        }
        else if (imageFiller.fillAmount == 1 && !finalSpot && inParkingSpot && levelCompleted == false)
        {
            if (!finalSpot)
            {
                imageFiller.fillAmount = 0;
                imageParent.gameObject.SetActive(false);
                imageFiller.gameObject.SetActive(false);

                Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
                if (spawnNextTrigger)
                {
                    spawnNextTrigger.SetActive(true);
                }
                // Deactivating the object stops its coroutines, so no waiting instance resumes.
                this.gameObject.SetActive(false);
            }
            Debug.Log("LOOP4");
        }
        else if (inParkingSpot && levelCompleted == false)
        {
            Debug.Log("LOOP5");
            yield return null;
        }
        else if(inParkingSpot && levelCompleted && finalSpot)
        {
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
        }
    }
    public void pickup_wireless()
    {
        Gameplay_Script_Handler.gsh.openSecondaryObjective(0);
    }
    IEnumerator deleyedLevelComplete()
    {
        // Set before the first yield so a waiting fill instance sees it at once.
        levelCompleted = true;
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(2f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }
    void OnTriggerEnter(Collider col)
    {
        // Only logs; the checks below decide what happens.
        if (col.transform.GetComponent<RCC_CarControllerV3>())
        {
            Debug.Log("Outer ++++++++++++++++++++++" + col.transform.GetComponent<RCC_CarControllerV3>().name);
        }
        // Cars are matched by a controller on the collider's root first, then on the collider
        // itself.
        if (col.transform.root.GetComponent<RCC_CarControllerV3>())
        {
            Debug.Log("Inner Collider");
            inParkingSpot = true;
            imageParent.gameObject.SetActive(true);
            imageFiller.gameObject.SetActive(true);
            StartCoroutine(delayedUpdateHandler());

        }
        else if(col.transform.GetComponent<RCC_CarControllerV3>())
        {
            Debug.Log("Inner Collider");
            inParkingSpot = true;
            imageParent.gameObject.SetActive(true);
            imageFiller.gameObject.SetActive(true);
            StartCoroutine(delayedUpdateHandler());

        }
        else if (col.transform.GetComponent<Invector.CharacterController.vThirdPersonController>())
        {
            // Disabling the box collider keeps a character from triggering the task twice;
            // IncreasedTask only opens when spawnNextTrigger is set.
            GetComponent<BoxCollider>().enabled = false;
            Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
            if (!finalSpot)
            {
                this.gameObject.SetActive(false);
                if (spawnNextTrigger)
                {
                    spawnNextTrigger.SetActive(true);
                    if (IncreasedTaskCheck)
                    {
                        IncreasedTask.SetActive(true);
                    }
                }
            }
        }
        else if(col.CompareTag("Player"))
        {
            Debug.Log("Inner Collider");
            inParkingSpot = true;
            imageParent.gameObject.SetActive(true);
            imageFiller.gameObject.SetActive(true);
            StartCoroutine(delayedUpdateHandler());
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.GetComponent<RCC_CarControllerV3>())
        {
            // Clearing inParkingSpot makes the running fill instance fall through all its
            // branches, and the bar restarts from zero on the next entry.
            inParkingSpot = false;
            imageFiller.fillAmount = 0;
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            StopCoroutine(delayedUpdateHandler());
        }
        else if (col.transform.root.GetComponent<Invector.CharacterController.vThirdPersonController>())
        {
            
        }
        else if (col.CompareTag("Player"))
        {
            inParkingSpot = false;
            imageFiller.fillAmount = 0;
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            StopCoroutine(delayedUpdateHandler());
        }
    }




}
