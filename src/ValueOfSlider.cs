using System.Collections;
using UnityEngine;

public class ValueOfSlider : MonoBehaviour
{

    public float rayDistance;


    /// <summary>
    /// Each frame the forward ray hits water and drains the task slider by 0.004, so about 250
    /// frames empty it from 1.
    /// </summary>
    void LateUpdate()
    {
        RaycastHit hit;
        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast(transform.position, fwd, out hit, rayDistance))
        {
            Debug.Log(hit.collider.name);
            if (hit.collider.CompareTag("water"))
            {
                Debug.Log("machartun");
                Gameplay_Script_Handler.gsh.taskslider.value -= 0.004f;
                // The exact 0 check works because the Slider clamps at its minimum. The slider
                // goes inactive, which leaves its value at 0 while the coroutine runs, so this
                // script stops here and the completion starts once.
                if (Gameplay_Script_Handler.gsh.taskslider.value == 0)
                {
                    Gameplay_Script_Handler.gsh.taskslider.gameObject.SetActive(false);
                    StartCoroutine(delayedLevelComplete());
                    enabled = false;
                    
                }
            }
        }

        Debug.DrawRay(transform.position, fwd * rayDistance, Color.red);
    }

    IEnumerator delayedLevelComplete()
    {
        Gameplay_Script_Handler.gsh.hideAllControls();
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        Gameplay_Script_Handler.gsh.sprayWater.SetActive(false);
        yield return new WaitForSeconds(1f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
    }
}
