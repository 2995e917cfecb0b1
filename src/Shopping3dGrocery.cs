/*
 * Runs one shop stop: when the player walks in, the grocery panel, scroll and bucket set appear,
 * and once item1 and item2 are both inactive the stop closes and NextTrigger is enabled.
 */
using UnityEngine;

public class Shopping3dGrocery : MonoBehaviour
{


    public GameObject Grocery2D;
    public GameObject item1, item2;
    public GameObject ShoppingScroll;
    public GameObject BucketSet;
    public GameObject FP;
    public GameObject NextTrigger;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Grocery2D.SetActive(true);
            ShoppingScroll.SetActive(true);
            BucketSet.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // This is checked every physics step while the player is inside, so the stop closes as
        // soon as the last item is picked.
        if (other.CompareTag("Player") && (!item1.activeSelf) && (!item2.activeSelf))
        {
			Grocery2D.SetActive(false);
            ShoppingScroll.SetActive(false);
            BucketSet.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            FP.SetActive(false);
            NextTrigger.SetActive(true);
        }
    }
}
