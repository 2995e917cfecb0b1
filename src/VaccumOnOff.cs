/*
 * Shows the vacuum button when the player enters this trigger; leaving does not hide it here.
 */
using UnityEngine;

public class VaccumOnOff : MonoBehaviour {

    public GameObject VacuumButton;
    
	private void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
        {
            VacuumButton.SetActive(true);
        }
	}
}
