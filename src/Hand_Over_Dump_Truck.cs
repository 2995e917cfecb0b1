/*
 * Watches the hand bucket's trigger for pours: when the bucket and arrow3 are tilted past their
 * thresholds over a "Cube" collider while sand is in hand, it shows sand particles and starts a
 * timed coroutine. A latch, once_inStay, blocks new pours until that coroutine re-arms it. Truck
 * pours switch on sands_InDumpTruck slots in order, and Update swaps them for the tipper load once
 * three are in. The third mud pour leaves the latch set and runs the level-complete sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pours sand from the hand bucket: on "Cube" into the truck slots when inDumpTruck is set, on
/// another collider whose name holds "Cube" onto the mud patch, where the third pour ends the level.
/// </summary>
public class Hand_Over_Dump_Truck : MonoBehaviour {

	public GameObject sandParticles;
	public GameObject sand_InHand;
	public GameObject sandDumped_Tipper;
	public GameObject mudFall;
	public GameObject mudPatch;
	public GameObject[] sands_InDumpTruck;
	public bool inDumpTruck;
	public bool once_inStay;
	public bool once_Update;
	public int sands_InDumpTruckLength;
	public int totalTimes_inMudslide;
	public GameObject arrow3;
	public GameObject bucket;
	public Animation camAnimated;

	void Update()
	{
		// once_Update makes this fire once; the count only rises in delayed_spawn, so the third
		// truck pour starts the tipper swap.
		if (once_Update == false && sands_InDumpTruckLength == 3) {
			once_Update = true;
			StartCoroutine (delayedTurnOff());
		}
	}

	void OnTriggerStay(Collider col){

		// A collider named exactly "Cube" also passes the Contains test below, but once_inStay is
		// set here first, so only this branch runs for it.
		if (col.transform.name.Equals ("Cube") && sand_InHand.activeInHierarchy && once_inStay == false) {
			if (bucket.transform.localEulerAngles.x > 30) {
				if (arrow3.transform.localEulerAngles.x > 60) {
					once_inStay = true;
					sandParticles.SetActive (true);
					StartCoroutine (delayed_spawn ());
				}
			}

		}

		if (col.transform.name.Contains ("Cube") && sand_InHand.activeInHierarchy && once_inStay == false) {
			if (bucket.transform.localEulerAngles.x > 30) {
				if (arrow3.transform.localEulerAngles.x > 60) {
					once_inStay = true;
					sandParticles.SetActive (true);
					mudFall.SetActive (true);
					StartCoroutine (delayed_spawnMudThrow ());

				}
			}

		}

	}

	IEnumerator delayed_spawn(){
		// The collider stays off during the one-second pour so no new trigger events arrive
		// meanwhile.
		this.gameObject.GetComponent<Collider> ().enabled = false;
		yield return new WaitForSeconds (1f);
		sand_InHand.SetActive (false);
		if (inDumpTruck) {
			// Slots fill in order 0, 1, 2, and the counter always indexes the next one.
			sands_InDumpTruck [sands_InDumpTruckLength].SetActive (true);
			sands_InDumpTruckLength++;
			sand_InHand.SetActive (false);
			sandParticles.SetActive (false);
		}
		once_inStay = false;
		this.gameObject.GetComponent<Collider> ().enabled = true;

	}

	IEnumerator delayed_spawnMudThrow(){
		yield return new WaitForSeconds (2f);
		mudFall.SetActive (false);
		sandParticles.SetActive (false);
		sand_InHand.SetActive (false);
		totalTimes_inMudslide++;
		if (totalTimes_inMudslide != 3) {
			once_inStay = false;
		} else {
			StartCoroutine (delayed_levelComplete ());
		}

	}

	IEnumerator delayedTurnOff(){

		yield return new WaitForSeconds (1.5f);
		sandDumped_Tipper.SetActive (true);
		for (int i = 0; i < sands_InDumpTruck.Length; i++) {
			sands_InDumpTruck [i].SetActive (false);
		}

	}


	IEnumerator delayed_levelComplete()
	{
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons ();
		camAnimated.Play ("LevelCompleteAnim");

		yield return new WaitForSeconds (5f);
		Gameplay_Script_Handler.gsh.level_complete_dailoug (1f);
	}


}
