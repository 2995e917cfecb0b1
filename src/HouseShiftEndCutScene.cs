/*
 * Ends the house-shift cut-scene on a timer: five seconds after Start the game buttons are hidden,
 * and two seconds later the level-complete dialog opens, seven seconds in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouseShiftEndCutScene : MonoBehaviour
{
    public  Animator girl;
    public  Animator man;
    public Animation worker;
   
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CutSceneHandler());
      
    }
    IEnumerator CutSceneHandler()
    {
        yield return new WaitForSeconds(5f);
        StartCoroutine(deleyedLevelComplete());
    }
    IEnumerator deleyedLevelComplete()
    {
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(2f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }
}
