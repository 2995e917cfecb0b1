/*
 * Plays the truck's dumping animation one second after start and shows the falling-sand effects
 * for four seconds, then hides the gameplay buttons and shows the level-complete dialog, 1 + 2 + 4
 * + 1 + 2 = 10 seconds after Start.
 */
using System.Collections;
using UnityEngine;

public class SandDumpTruck : MonoBehaviour
{
    public GameObject particles;

    public GameObject fallingSand;

    public Animation truck;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CutSceneHandler());
    }

    IEnumerator CutSceneHandler()
    {
        yield return new WaitForSeconds(1f);
        truck.Play("dumping");
        yield return new WaitForSeconds(2f);
        particles.SetActive(true);
        fallingSand.SetActive(true);
        yield return new WaitForSeconds(4f);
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
