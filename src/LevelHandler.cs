/*
 * Sets up how the player acts in a level: the flags choose, in this priority, an FPS shooter, an
 * on-foot mom or a police vehicle, and Awake moves the chosen avatar to the Player spawn transform
 * and switches on its controls. SwitchEngine re-applies the on-foot or vehicle setup later.
 * StartTransform runs a timed swap of the plain mom for the fighter mom, ending with the fight
 * buttons shown. EnemyKilled counts RemainingTargets down from TotalTargets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
    public Transform Player;
    public int TotalTargets;
    public int RemainingTargets ;
    public GameObject FighterMom;
    public GameObject SimpleMom;
    public GameObject policeVehicle;
    public GameObject MomControls;
    public GameObject vehicleControls;
    public GameObject FPSPlayer;
    public GameObject FPSControls;
    public bool personLevel;
    public bool vehicleLevel;
    public bool shootingLevel;
    public bool hasTransformButton;
    public bool hasWeapon;
    public bool hasCutScene;


    /// <summary>
    /// Unity calls OnEnable after Awake, so in shooting levels FPSPlayer turns on after Awake has
    /// placed it at the spawn.
    /// </summary>
    private void OnEnable()
    {
        if (shootingLevel)
        {
            FPSPlayer.SetActive(true);
        }
    }
    private void Awake()
    {
        if (shootingLevel)
        {
            FPSControls.SetActive(true);
            RemainingTargets = TotalTargets;
            FPSPlayer.transform.position = Player.position;
            FPSPlayer.transform.rotation = Player.rotation;

        }
        else if(personLevel)
        {
            // The mom's parent rig is what gets activated; the mom herself is moved to the spawn.
            SimpleMom.transform.parent.gameObject.SetActive(true);
            MomControls.SetActive(true);
            vehicleControls.SetActive(false);
            RemainingTargets = TotalTargets;
            SimpleMom.transform.position = Player.position;
            SimpleMom.transform.rotation = Player.rotation;
            if (hasTransformButton)
                ShowTransformationbutton();
        }
        else if (vehicleLevel)
        {
            MomControls.SetActive(false);
            // The vehicle's first child is moved, not the container object itself, before the
            // container is switched on.
            policeVehicle.transform.GetChild(0).position = Player.position;
            policeVehicle.transform.GetChild(0).rotation = Player.rotation;
            policeVehicle.SetActive(true);
            vehicleControls.SetActive(true);
        }
    }
    void Start()
    {

    }
    public void SwitchEngine()
    {
        if (personLevel)
        {
            SimpleMom.transform.parent.gameObject.SetActive(true);
            MomControls.SetActive(true);
            // Unlike Awake, the person branch here also turns the police vehicle off, so a vehicle
            // left active earlier is hidden.
            policeVehicle.SetActive(false);
            vehicleControls.SetActive(false);
            RemainingTargets = TotalTargets;
            SimpleMom.transform.position = Player.position;
            SimpleMom.transform.rotation = Player.rotation;
            if (hasTransformButton)
                ShowTransformationbutton();
        }
        else if (vehicleLevel)
        {
            policeVehicle.transform.GetChild(0).position = Player.position;
            policeVehicle.transform.GetChild(0).rotation = Player.rotation;
            policeVehicle.SetActive(true);
            vehicleControls.SetActive(true);
        }
    }
    public void ShowTransformationbutton()
    {
    }
    public void StartTransform()
    {
        StartCoroutine(Transformation());
    }
    IEnumerator Transformation()
    {  
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        // The rig is taken before SimpleMom is destroyed, since after the next yield her parent
        // can no longer be reached through her.
        GameObject rig = SimpleMom.transform.parent.gameObject;
        // The fighter sits 0.3 units above the plain mom; the copy made below keeps this pose,
        // since Instantiate without a position copies the original's transform.
        FighterMom.transform.position = new Vector3(SimpleMom.transform.position.x, SimpleMom.transform.position.y + 0.3f, SimpleMom.transform.position.z);
        FighterMom.transform.rotation = SimpleMom.transform.rotation;
        rig.transform.GetChild(2).position = SimpleMom.transform.position;
        rig.transform.GetChild(2).rotation = SimpleMom.transform.rotation;
        rig.transform.GetChild(2).gameObject.SetActive(true);
        Destroy(SimpleMom);
        yield return new WaitForSeconds(1f);
        // Children 0 and 1 of the rig's second child turn on one second apart, and that child is
        // destroyed 2.6 seconds (1.5 + 0.1) after the second appears.
        rig.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        rig.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        yield return new WaitForSeconds(0.1f);
        Destroy(rig.transform.GetChild(1).gameObject);

        GameObject go = Instantiate(FighterMom);
        // Setting parent this way keeps the copy's world pose.
        go.transform.parent = rig.transform;
        yield return new WaitForSeconds(0.2f);
        Gameplay_Script_Handler.gsh.show_all_game_play_buttons();
        DisplayFightButton();

    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void EnemyKilled()
    {
        RemainingTargets--;
    }
    public void InnocentDied()
    {
    }
    public void DisplayFightButton()
    {
        MomControls.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        MomControls.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
    }
    public void DisableFightButton()
    {
        
    }



}
