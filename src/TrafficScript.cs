/*
 * Stops a vehicle while the player is inside its trigger: entering pauses its spline movement and
 * switches off the AutoMoveAndRotate scripts on children 4 to 7, and leaving resumes both. For
 * these lookups to succeed, the vehicle needs at least eight children, with an AutoMoveAndRotate
 * on each of those four.
 */
using SWS;
using UnityEngine;
using UnityStandardAssets.Utility;

public class TrafficScript : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<splineMove>().Pause(0);
            gameObject.transform.GetChild(4).GetComponent<AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(5).GetComponent<AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(6).GetComponent<AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(7).GetComponent<AutoMoveAndRotate>().enabled = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<splineMove>().Resume();
            gameObject.transform.GetChild(4).GetComponent<AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(5).GetComponent<AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(6).GetComponent<AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(7).GetComponent<AutoMoveAndRotate>().enabled = true;
        }
    }
}
