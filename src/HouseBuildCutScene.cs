/*
 * Plays the house-building cut-scene from Start: after one second the house animation "Scene"
 * plays through an eight-second wait, then game buttons are hidden and the level-complete dialog
 * opens two seconds later, eleven seconds in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouseBuildCutScene : MonoBehaviour
{
    public Animation house; 
    
 
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CutSceneHandler());   
    }
    IEnumerator CutSceneHandler()
    {
        yield return new WaitForSeconds(1f);
        house.Play("Scene");
        yield return new WaitForSeconds(8f);
        StartCoroutine(deleyedLevelComplete());
    }
    IEnumerator deleyedLevelComplete()
    {
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(2f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }
}
