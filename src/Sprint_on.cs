/*
 * Hides the sprint button while the player stands in this trigger and shows it again when the
 * player leaves.
 */
using UnityEngine;

public class Sprint_on : MonoBehaviour
{ 

    public GameObject Sprint_btn;

    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Sprint_btn.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Sprint_btn.SetActive(true);
        }
    }
}
