/*
 * Each time this object is enabled, drains Task_Slider by 0.05 every 0.2 seconds until it reads 0,
 * then hides the slider and refills it to 1; from full that takes 20 steps, about four seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TaskSlider : MonoBehaviour
{

    public Slider Task_Slider;
    private void OnEnable()
    {
        StartCoroutine(delay_Slider());
    }


    IEnumerator delay_Slider()
    {
        while (true)
        {
            Task_Slider.value -= 0.05f;
            yield return new WaitForSeconds(0.2f);
            if (Task_Slider.value == 0)
            {
                Task_Slider.gameObject.SetActive(false);
                // Refilling before stopping lets the next enable start from full.
                Task_Slider.value = 1;
                yield break;
            }
        }
    }

    IEnumerator delayedLevelComplete()
    {
		Gameplay_Script_Handler.gsh.hideAllControls();
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(5f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }

}
