/*
 * When an object carrying a vThirdPersonController enters this trigger, fades the screen and, two
 * seconds later, either hands control to the player's car or reloads third-person controls,
 * depending on which inspector flag is set. Everything it switches lives on the shared
 * Gameplay_Script_Handler.gsh instance.
 */
using Invector.CharacterController;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerEntering_Car : MonoBehaviour
{

    public bool enableCarControls, enableThirdPersonControl;

	void OnTriggerEnter (Collider col)
    {
        print(" Triggeringggg");
        if (col.transform.GetComponent<vThirdPersonController>())
        {
            // Turning off its own box collider makes the entry fire once, so repeated overlaps
            // cannot start more fades or coroutines.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1f));

            // The car flag is checked first, so if both flags are set only the car path runs.
            if (enableCarControls)
            {
                StartCoroutine(delayedEnableCarControls());
            }
            else if (enableThirdPersonControl)
            {
                StartCoroutine(delayedEnableThirdPersonControls());
            }
        }
    }

    IEnumerator delayedEnableCarControls()
    {
        yield return new WaitForSeconds(2f);
        // The switch to the car happens only when the stored level is 2; on any other level the
        // wait ends with no change.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 2)
        {
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;

            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer_Mother.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
			Gameplay_Script_Handler.gsh.loadCarControls();
        }


    }

    IEnumerator delayedEnableThirdPersonControls()
    {
        yield return new WaitForSeconds(2f);
		Gameplay_Script_Handler.gsh.loadThirdPersonControls();
    }
}
