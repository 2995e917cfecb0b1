/*
 * Plays an excavator loading cutscene on a fixed timeline from Start, toggling sand objects to
 * show the bucket scooping, pouring and filling the truck, then shows the level-complete dialog.
 * From scene start to the dialog takes 3 + 8 + 6 + 3 + 1 + 2 = 23 seconds.
 */
using System.Collections;
using UnityEngine;

public class SandDumpCutSceneHandler : MonoBehaviour
{
    public Animation excavator;

    public GameObject sandInTruck;

    public GameObject sandInHand;

    public GameObject particles;

    public GameObject fallingSand;

    public GameObject Sand;

    // Start is called before the first frame update
    void Start()
    {
       StartCoroutine(CutSceneHandler());
    }

    IEnumerator CutSceneHandler()
    {
        yield return new WaitForSeconds(3f);
        excavator.Play("ExcavatorAnim");
        yield return new WaitForSeconds(8.0f);

        // Shrinks the pile by 0.3 on every axis, so a scale of 1 becomes 0.7, to show sand being
        // removed; this runs once per cutscene.
        Sand.transform.localScale = new Vector3(Sand.transform.localScale.x - 0.3f, 
                                                Sand.transform.localScale.y - 0.3f,
                                                Sand.transform.localScale.z - 0.3f);

        sandInHand.SetActive(true);
        yield return new WaitForSeconds(6f);
        particles.SetActive(true);
        fallingSand.SetActive(true);
        sandInHand.SetActive(false);
        yield return new WaitForSeconds(3f);
        sandInTruck.SetActive(true);
        particles.SetActive(false);
        fallingSand.SetActive(false);
        yield return new WaitForSeconds(1f);
        StartCoroutine(deleyedLevelComplete());
    }

    IEnumerator deleyedLevelComplete()
    {
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(2f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }
}
