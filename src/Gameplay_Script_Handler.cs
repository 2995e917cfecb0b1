/*
 * Runs one gameplay scene that holds every level: Awake reads the selected level from PlayerPrefs,
 * activates the matching child of totalLevels_Parent, shows a loading screen and then types out
 * that level's objective. Dismissing the objective starts a per-level intro coroutine that places
 * the character or a vehicle at the level's spawn children and switches between on-foot and
 * vehicle controls. Trigger and button handlers then drive secondary objectives, task actions and
 * the shared levelTasks counter. Pause, fail and complete flows scale time down, show dialogs,
 * update unlock progress in PlayerPrefs and request ads. Moving on reloads this same scene with a
 * new selected level, so instance state starts again from its defaults, while the static tutorial
 * counter keeps its value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class Gameplay_Script_Handler : MonoBehaviour {

	//### Variables ###//

	// Gameplay_Script_Handler
	public static Gameplay_Script_Handler gsh = null;

	[Header("### Objective Screens and Objective Text ###")]
	public GameObject objective_dailoug;
	public GameObject small_dailoug;
	public GameObject secObjective_dailoug;
	public string[] objectiveText;

    public string[] secObjective;
    public string[] smallobjtext;

    [Header("### Assign Gameplay Button ###")]
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;

	[Header("### Loading Screen ###")]
	public GameObject loadingScreenObject;

	[Header("### Level Paused Dialoug ###")]
	public GameObject pause_dailoug;

	[Header("### Level Failed Dialoug ###")]
	public GameObject level_fail;

	[Header("### Level Complete Dialoug ###")]
	public GameObject level_complete;

	//### Total Levels Handler ###//

	[Header("### Total Levels in Scene ###")]
	[Header("-- No need to assign levels here automatically assigned on runtime --")]
	[SerializeField]
	private GameObject[] totalLevels;	//Total levels in the game
	/// <summary>
	/// Each child is one level and is indexed directly by level number, so level 1 uses child 1,
	/// not child 0. Within a level, child 0 is the vehicle spawn, child 1 is the character spawn
	/// and the last child is the level complete trigger.
	/// </summary>
	public GameObject totalLevels_Parent;
    public GameObject DoorOpenBtn;
    /// <summary>
    /// Indexed by GameConstants.HouseNo when the door button is pressed, so its order must match
    /// the house numbering.
    /// </summary>
    public GameObject[] Door;

    //### Other Gameplay Variables ###//
    [Header("### Other Gameplay Variables ###")]
	public bool level_complete_or_fail_event;	//To restrict level complete and fail event calling from outside (Using as boolean)
	/// <summary>
	/// Guards showAds so the fail/complete interstitial is requested at most once per scene load.
	/// </summary>
	public bool displayAdsOnce;	//To display ads once
    /// <summary>
    /// Checked in Update: Escape then triggers the complete flow once. The fail flag below needs no
    /// key and fires on the next frame after it is set.
    /// </summary>
    public bool level_complete_test = false; //Testing Purpose
    public bool level_fail_test = false;	//Testing Purpose
    public bool sprayingWater = false;
    public GameObject rate_us_dialoug;
	/// <summary>
	/// Read from the "Selected_level" key with a default of 1. It indexes totalLevels directly and
	/// objectiveText minus one.
	/// </summary>
	public int selectedLevel_Prefs;	//Selected level number from shared preferences
	public int unlockedLevel_Prefs;	//Unlocked level number from shared preferences
	/// <summary>
	/// Shared by every taskNum branch of taskHandler and only reset by reloading the scene, so its
	/// value is the number of task triggers hit so far in this level.
	/// </summary>
	public int levelTasks = 0;	//Tasks done in the level

	public GameObject fadeToBlack; //Fade to black
	public GameObject vehicleControls; //Vehicle controls
	public GameObject thirdPersonControl; //Third person controller 
	public GameObject thirdPersonPlayerCam; //Third player's cam
	public GameObject vehicleCam; //Main Cam
	public GameObject thirdPersonPlayer_Mother; //Third Player
	public GameObject thirdPersonPlayer_father;
	public GameObject thirdPersonPlayer_Son;
	public GameObject thirdPersonPlayer_Daughter;
	public GameObject baby_cam;
	public GameObject playerCar; //Player car
	public GameObject TP_Dog_control;
	public GameObject Dog_cam;
	public GameObject Bicycle_control;
	public GameObject bicycle_cam;
	public GameObject bicycle_canvas;
	public GameObject playerCarEnter; 
	public GameObject fireFighterClothes;	//Selector for firefighter clothes
	public GameObject civilClothes;	//Selector for civil clothes
	public GameObject timerBg;	//Time in level UI
	public GameObject hoseInHand_Person; //Hose in hands
	public GameObject sprayWater; //Water sound
    public GameObject vaccumbutton;

    public GameObject cameracutscene1;
    public GameObject Cutscene2;
    public GameObject Cutscene3;
    public GameObject cutscene5;
    public GameObject cutscene6;
    public GameObject Cutscene7;
    public GameObject Cutscene8;
    public GameObject Cutscene9;
    public GameObject Cutscene_new;
    public GameObject neighbour;
    public GameObject level_complete_trigger;
	public GameObject kid_son;

	public Texture civilClothes_tex; //Civil clothes
	public Texture firefighterClothes_tex; //Firefighter clothes
	/// <summary>
	/// Only mainTexture is swapped on this one material, so every renderer sharing it changes
	/// clothes together.
	/// </summary>
	public Material pantsMaterial; //Material of the clothes

	
    /// <summary>
    /// Groups the stunt objects so the inspector shows them as one foldout; the three counters
    /// below stay hidden from the inspector.
    /// </summary>
    [System.Serializable]
    public class Stunts
    {
        public GameObject Flip360;
        public GameObject Flip180;
        public GameObject BunnyHop;

    }

    [SerializeField]
    public Stunts stunts;

    [HideInInspector]
	public int Flip360Count;
    
	[HideInInspector]
	public int Flip180Count;
    
	[HideInInspector]
	public int BunnyHopCount;

	//### Sliders ###//
	public Slider taskslider;

	public GameObject joystick;

	public Image imageParent;

	public Image imageFiller;

    public GameObject ActionButton;

	public GameObject carcam;

    public Slider fireSlider;
    public GameObject[] fireInLevels;

    public GameObject sofa;
    public GameObject tablechair;
    public GameObject bed;

    public GameObject[] Water;
	public GameObject[] Moving_Obj;

    public GameObject VaccumMan;
	public GameObject Guitar_Mom;

    public GameObject Guitar_button;
    public GameObject Baloons_cutscene;
	public GameObject cutscene_kids_arrival;

	public GameObject homework_panel;
	public GameObject maths_panel;

	public GameObject birthday_cutscene;

	public GameObject training;
	public GameObject BikeButtons;
	public GameObject StuntsButtons;
	public GameObject Bike;

	public GameObject crying;

	/// <summary>
	/// Animator_Default is put back on the mother after the first level's cutscene.
	/// </summary>
	public RuntimeAnimatorController Animator_pickup;
	public RuntimeAnimatorController Animator_Default;
	public GameObject cutsceneLevel8;
	public GameObject cutsceneLevel9;
	public GameObject Touchpad;

	public GameObject excavator;
	public GameObject dumpTruck;
	public GameObject trialeTruck;

	public GameObject excavator_controls;

	public GameObject dumpButton;

	public GameObject tutorial;

	public Animator MomAnimator;

	public string[] TutorialText;


	public GameObject IntroductionDialog;
	/// <summary>
	/// Static, so it survives scene reloads. Each tutorial message advances it by one, and it
	/// selects both the tutorial child and the TutorialText entry.
	/// </summary>
	static private int countOfIntroMsg ;

	/// <summary>
	/// Disables the touchpad for four seconds of scaled time, then turns it back on.
	/// </summary>
	public void take_touch()
	{
		StartCoroutine(delayedtouch());
	}
	IEnumerator delayedtouch()
	{
		Touchpad.SetActive(false);
		yield return new WaitForSeconds(4f);
		Touchpad.SetActive(true);
	}
    public GameObject IntroductionDialogOkBtn;

	public GameObject charactersImages;

	/// <summary>
	/// Thin wrapper over the private option field, which starts at zero.
	/// </summary>
	public int options_count {
		get{ return option; } 
		set{ option = value;
		}
	}
	/// <summary>
	/// Character images are shown only while the counter is 0 to 3, but a tutorial child is enabled
	/// for every count. The text comes four seconds later, and the counter is incremented there,
	/// not here.
	/// </summary>
	public void TutorialStory()
	{	
		Debug.Log ("Variable Count :" + countOfIntroMsg);
		if (countOfIntroMsg < 4) {
			charactersImages.transform.GetChild (countOfIntroMsg).gameObject.SetActive (true);
		}
		tutorial.transform.GetChild (countOfIntroMsg).gameObject.SetActive (true);
		StartCoroutine (delayedTutorialText ());

	}
	IEnumerator delayedTutorialText()
	{
		yield return new WaitForSeconds (4f);
		initializeTutorial_Text ();
	}
	/// <summary>
	/// Picks the text with the current counter before incrementing it. For example, with a count of
	/// 2 it types TutorialText[2], and the next TutorialStory call uses child 3.
	/// </summary>
	void initializeTutorial_Text ()
	{
		Intro_text (TutorialText [countOfIntroMsg], IntroductionDialog.transform.GetChild (1).GetChild (0).GetComponent<Text> ());
		countOfIntroMsg++;
		IntroductionDialog.SetActive (true);
		small_dailoug.SetActive (false);
	}
	void Intro_text(string message,Text textfield)
	{
		textfield.text = null;
		StartCoroutine(StartTextAnimationForIntro(message,textfield));
	}
	/// <summary>
	/// Appends one character every 0.08 seconds, so a 50-character message takes about four
	/// seconds. The OK button appears only after the last character.
	/// </summary>
	IEnumerator StartTextAnimationForIntro(string message, Text textfield)
	{
		for(int i = 0; i < message.Length; i++)
		{
			textfield.text += message[i];
			yield return new WaitForSeconds(0.08f);
		}
		IntroductionDialogOkBtn.SetActive (true);
	}
	public GameObject sprint_btn;

	int option = 0;
    public GameObject env;

	public GameObject nextbtn;

	/// <summary>
	/// Builds totalLevels from the children of totalLevels_Parent in hierarchy order, overwriting
	/// any inspector value, then starts audio, reads progress and loads the selected level.
	/// </summary>
	void Awake(){
		gsh = this;
		env.SetActive (true);
		totalLevels = new GameObject[totalLevels_Parent.transform.childCount]; //Assigning total number of levels in a variable
		for (var i = 0; i < totalLevels_Parent.transform.childCount; i++){
			totalLevels[i] = totalLevels_Parent.transform.GetChild (i).gameObject;
		}
		// Written on every gameplay scene start, for later screens that check whether they were
		// reached from another scene.
		PlayerPrefs.SetInt ("Coming_From_OtherScene", 1); //Coming from other scene to show intertitial ads
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.gpSound);
			SoundManager_Script._instance.gameObject.GetComponent<AudioListener> ().enabled = true;
		}
		Debug.Log ("Hide Banner and Log Screen Event Call Sent");
		ConsoliGSSUtills.hideBanner (); //Event - Hide Banner Ad
		// Both values default to 1 when the keys have never been saved, as on a first run.
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
		unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
		ConsoliGSSUtills.logScreen ("User started playing : " + selectedLevel_Prefs);
		// timeScale is not reset by a scene load, and pause, fail and complete leave it near zero,
		// so a restart or next level would start almost frozen without this reset.
		Time.timeScale = 1f;

		PlayerPrefs.SetInt ("ChartBoastPart", 1); //Part of Chartboast ad type in level number One

		// A selected level equal to or beyond the child count is not activated. With eight
		// children, only levels below 8 load.
		if(selectedLevel_Prefs < totalLevels.Length){
			loadLevel(selectedLevel_Prefs);//Loading the selected level
		}
		//Load Screen Coroutine for Remvoing prefab bugs
		StartCoroutine(loadScreenDisplay());
	}
	/// <summary>
	/// Only activates the level object. The player and the vehicles are placed later by the intro
	/// coroutines.
	/// </summary>
	void loadLevel(int levelNumber){ //
		totalLevels [levelNumber].SetActive (true);
	}

    /// <summary>
    /// Shows the cutscene's first child for four seconds, then hands control to the mother at the
    /// level's character spawn.
    /// </summary>
    IEnumerator delayedCutscene1() //Cutscene of the first level
	{
        cutscene5.SetActive (true);
		cutscene5.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (4f);
		cutscene5.transform.GetChild (0).gameObject.SetActive (false);
        loadThirdPersonControls(); //Calling Character Controls
        // Restores the default controller on the mother before she is shown.
        thirdPersonPlayer_Mother.GetComponent<Animator>().runtimeAnimatorController = Animator_Default;
        cutscene5.SetActive (false);
		thirdPersonPlayer_Mother.SetActive (true);
		thirdPersonPlayerCam.SetActive (true);
		thirdPersonPlayer_Mother.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
		thirdPersonPlayer_Mother.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
	}
    /// <summary>
    /// Same four second cutscene pattern, but it also places the player car at the vehicle spawn
    /// alongside the mother.
    /// </summary>
    IEnumerator delayedCutscene_2()
    {
        Cutscene_new.SetActive(true);
        Cutscene_new.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Cutscene_new.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene_new.SetActive(false);
        loadThirdPersonControls();
        thirdPersonPlayer_Mother.SetActive(true);
        thirdPersonPlayerCam.SetActive(true);
        thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
        thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        playerCar.SetActive(true);
        playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
        playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
    }
    /// <summary>
    /// Waits two seconds without a cutscene before placing the mother at the character spawn.
    /// </summary>
    IEnumerator delayedCutscene3()
    {
        yield return new WaitForSeconds(2f);
        loadThirdPersonControls();
        thirdPersonPlayer_Mother.SetActive(true);
        thirdPersonPlayerCam.SetActive(true);
        thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
        thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
    }

    /// <summary>
    /// After a 0.1 second wait, puts the excavator at the vehicle spawn and points the shared
    /// vehicle camera at it. It uses the excavator's own controls, not vehicleControls.
    /// </summary>
    IEnumerator ExcavatorActive()
    {
        yield return new WaitForSeconds(0.1f);
        excavator.SetActive(true);
        vehicleCam.SetActive(true);
        excavator.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
        excavator.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(excavator);
        excavator_controls.SetActive(true);

    }
    /// <summary>
    /// A zero second wait still defers the spawn to a later frame. The camera target is set before
    /// canControl is enabled.
    /// </summary>
    IEnumerator DumpTruckActive()
    {
        yield return new WaitForSeconds(0f);
        dumpTruck.SetActive(true);
        vehicleCam.SetActive(true);
        dumpTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
        dumpTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(dumpTruck);
        loadCarControls();
        dumpTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
    }
    /// <summary>
    /// Same flow as the dump truck but with the trailer truck.
    /// </summary>
    IEnumerator TrailerTruckActive()
    {
        yield return new WaitForSeconds(0f);
        trialeTruck.SetActive(true);
        vehicleCam.SetActive(true);
        trialeTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
        trialeTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(trialeTruck);
        loadCarControls();
        trialeTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
    }
    /// <summary>
    /// Plays Cutscene7 for eight seconds before the car is placed at the vehicle spawn and given to
    /// the player.
    /// </summary>
    IEnumerator CarActive()
    {
        
        Cutscene7.SetActive(true);
        yield return new WaitForSeconds(8f);
        Cutscene7.SetActive(false);
        playerCar.SetActive(true);
        playerCar.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
        vehicleCam.SetActive(true);
        playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
        playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(playerCar);
        playerCar.transform.GetChild(5).gameObject.SetActive(false);
        loadCarControls();
        playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
    }
   
    /// <summary>
    /// On-foot start for the planting level, using the character spawn.
    /// </summary>
    IEnumerator Planting()
    {
        yield return new WaitForSeconds(0f);
        
        loadThirdPersonControls();
        thirdPersonPlayer_Mother.SetActive(true);
        thirdPersonPlayerCam.SetActive(true);
        thirdPersonPlayer_Mother.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
        thirdPersonPlayer_Mother.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
    }
    /// <summary>
    /// taskNum selects the level type and levelTasks selects the step. Each call runs at most one
    /// step and then increments the counter even when no step matched. For example, taskNum 1 with
    /// levelTasks 2 opens secObjective[8] and leaves levelTasks at 3.
    /// </summary>
    public void taskHandler(int taskNum)
    {
        if (taskNum == 1) { //Function Calls on Collision triggering
            if (levelTasks == 0)
            {
                openSecondaryObjective(6);
            }
            if (levelTasks == 1)
            {
                openSecondaryObjective(7);
            }
            if (levelTasks == 2)
            {
                openSecondaryObjective(8);
            }
            if (levelTasks == 3)
            {
                openSecondaryObjective(9);
            }
            levelTasks++;
        }
        if (taskNum == 2)
        { //Function Calls on Collision triggering - Vehicle Level
            if (levelTasks == 0)
            {
                openSecondaryObjective(11);
            }
            if (levelTasks == 1)
            {
                openSecondaryObjective(12);
            }
            if (levelTasks == 2)
            {
                openSecondaryObjective(13);
            }
            // Counts 3 and 4 both put the car, its camera and vehicleControls away without opening
            // an objective.
            if (levelTasks == 3)
            {

                playerCar.SetActive(false);
                vehicleCam.SetActive(false);
                vehicleControls.SetActive(false);

            }
            if (levelTasks == 4)
            {
                playerCar.SetActive(false);
                vehicleCam.SetActive(false);
                vehicleControls.SetActive(false);

            }
            levelTasks++;
        }
        if (taskNum == 3)
        { //Function Calls on Collision triggering - excavator Level
            // Single step levels: the first trigger opens the closing objective and removes the
            // vehicle, its controls and the camera. Later triggers only raise the counter.
            if (levelTasks == 0)
            {
                openSecondaryObjective(33);
                excavator.SetActive(false);
                excavator_controls.SetActive(false);
                vehicleCam.SetActive(false);
            }
            levelTasks++;
        }
        if (taskNum == 4)
        { //Function Calls on Collision triggering - dump Level
            if (levelTasks == 0)
            {
                openSecondaryObjective(34);
                dumpTruck.SetActive(false);
                vehicleControls.SetActive(false);
                vehicleCam.SetActive(false);
            }
            levelTasks++;
        }
        if (taskNum == 5)
        { //Function Calls on Collision triggering - trailer Level
            if (levelTasks == 0)
            {
                openSecondaryObjective(35);
                trialeTruck.SetActive(false);
                vehicleControls.SetActive(false);
                vehicleCam.SetActive(false);
            }
            levelTasks++;
        }
        if (taskNum == 6)
        { //Function Calls on Collision triggering - Car Level
            if (levelTasks == 0)
            {
                openSecondaryObjective(35);
                playerCar.SetActive(false);
                vehicleControls.SetActive(false);
                vehicleCam.SetActive(false);
            }
            levelTasks++;
        }
    }
    /// <summary>
    /// Spawns the hose character on the mother's pose, starts the spray audio, shows the task
    /// slider and freezes the joystick.
    /// </summary>
    public void sprayWater_ON()
    {

        sprayingWater = true;
        hoseInHand_Person.transform.position = thirdPersonPlayer_Mother.transform.position;
        hoseInHand_Person.transform.rotation = thirdPersonPlayer_Mother.transform.rotation;
        sprayWater.GetComponent<AudioSource>().Play();
        hoseInHand_Person.SetActive(true);
        taskslider.gameObject.SetActive(true);
        hideAllControls();
    }
    public void Vaccuum_On()
    {
        VaccumMan.transform.position = thirdPersonPlayer_Mother.transform.position;
        VaccumMan.transform.rotation = thirdPersonPlayer_Mother.transform.rotation;
        vaccumbutton.GetComponent<AudioSource>().Play();
        taskslider.gameObject.SetActive(true);
        VaccumMan.SetActive(true);
        hideAllControls();
    }

    public void Guitar_On()
    {
        Guitar_Mom.transform.position = thirdPersonPlayer_Mother.transform.position;
        Guitar_Mom.transform.rotation = thirdPersonPlayer_Mother.transform.rotation;
        Guitar_button.GetComponent<AudioSource>().Play();
        taskslider.gameObject.SetActive(true);
        Guitar_Mom.SetActive(true);
        hideAllControls();
    }
    /// <summary>
    /// The flag and the audio are always cleared. Controls and the slider are restored only if the
    /// hose character is active, so calling this without a prior ON changes nothing else.
    /// </summary>
    public void sprayWater_OFF()
    {

        sprayingWater = false;
        if (sprayWater.GetComponent<AudioSource>().isPlaying)
        {
            sprayWater.GetComponent<AudioSource>().Stop();
        }
        if (hoseInHand_Person.activeSelf)
        {
            hoseInHand_Person.SetActive(false);
            loadThirdPersonControls();
            taskslider.gameObject.SetActive(false);

        }
    }
    public void task_slider()
    {
        taskslider.gameObject.SetActive(true);
        
    }
    /// <summary>
    /// Same pattern as sprayWater_OFF for the vacuum character, which Vaccuum_On places on the
    /// mother's pose.
    /// </summary>
    public void  Vaccum_Off()
    {

        if (vaccumbutton.GetComponent<AudioSource>().isPlaying)
        {
            vaccumbutton.GetComponent<AudioSource>().Stop();
        }
        if (VaccumMan.activeSelf)
        {
            VaccumMan.SetActive(false);
            loadThirdPersonControls();
            taskslider.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Unlike the other OFF handlers, it also resets the slider to 0.1 for the next use.
    /// </summary>
    public void Guitar_Off()
    {

        if (Guitar_button.GetComponent<AudioSource>().isPlaying)
        {
            Guitar_button.GetComponent<AudioSource>().Stop();
        }
        if (Guitar_Mom.activeSelf)
        {
            Guitar_Mom.SetActive(false);
            loadThirdPersonControls();
            taskslider.gameObject.SetActive(false);
            taskslider.value = 0.1f;
        }
    }

    /// <summary>
    /// Activates the current level's last child, which serves as its complete trigger.
    /// </summary>
    public void enableLevelCompleteTrigger()
	{ //Triggering Last Collider FBX Object in every level
		totalLevels [selectedLevel_Prefs].transform.GetChild (totalLevels [selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive (true);
	}
    /// <summary>
    /// Enabling the animator plays the door animation. Making the box collider a trigger stops it
    /// blocking movement so the player can walk through.
    /// </summary>
    public void DoorOpenBtnPressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Door[GameConstants.HouseNo].GetComponent<Animator>().enabled = true;
        Door[GameConstants.HouseNo].GetComponent<BoxCollider>().isTrigger = true;
        DoorOpenBtn.SetActive(false);
    }
    /// <summary>
    /// Shows the civil clothes object and puts the civil texture on the shared pants material.
    /// </summary>
    public void civilClothesHandler(){ //Changing clothes pant/shorts
        civilClothes.SetActive(true);
        fireFighterClothes.SetActive(false);
        pantsMaterial.mainTexture = civilClothes_tex;
    }
    public void fireFighterClothesHandler(){ //Changing clothes pant/shorts
        civilClothes.SetActive(false);
        fireFighterClothes.SetActive(true);
        pantsMaterial.mainTexture = firefighterClothes_tex;
    }
    /// <summary>
    /// With 1 it shows the overlay, waits two seconds and restarts itself with -1. That call sets
    /// the animator bool and hides the overlay two seconds later. Any other value does nothing.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed){ //Fade to black

        if(animSpeed == 1){
            fadeToBlack.SetActive (true);
            yield return new WaitForSeconds (2f);
            StartCoroutine (initFadeToBlack (-1f));
        }else if(animSpeed == -1){
            fadeToBlack.GetComponent<Animator> ().SetBool ("fadeToBlack", true);
            yield return new WaitForSeconds (2f);
            fadeToBlack.SetActive (false);
        }
    }
    /// <summary>
    /// The joystick is found by fixed hierarchy position (child 2 of child 1), so reordering those
    /// children breaks every method that uses this path.
    /// </summary>
    public void hideAllControls() //Hiding all the controls
    {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        gp_3.SetActive(false);
    }
    /// <summary>
    /// The null check lets this run even if the third person control object has been destroyed.
    /// </summary>
    public void showAllControls() //Showing all the controls
    {
        if (thirdPersonControl)
        {
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        }
        gp_3.SetActive(true);
    }
    /// <summary>
    /// Stops the joystick before hiding the on-foot controls, so no movement input is left when the
    /// vehicle takes over.
    /// </summary>
    public void loadCarControls(){ //Loading the vehicle controls
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        vehicleControls.SetActive (true);
        thirdPersonControl.SetActive (false);
    }
    /// <summary>
    /// Reverse of loadCarControls: releases the joystick, hides the vehicle UI and shows the
    /// on-foot controls.
    /// </summary>
    public void loadThirdPersonControls(){ //Loading the third person controls
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        vehicleControls.SetActive (false);
        thirdPersonControl.SetActive (true);
    }

    /// <summary>
    /// The two second loading screen covers level setup. The objective dialog opens only after it.
    /// </summary>
    IEnumerator loadScreenDisplay(){
        loadingScreenObject.SetActive (true);
        yield return new WaitForSeconds (2f);
        loadingScreenObject.SetActive (false);
        initializeObjective_Text ();
    }
    /// <summary>
    /// objectiveText is zero-based while levels start at 1, so level 3 shows objectiveText[2].
    /// </summary>
    void initializeObjective_Text() //Display objective of the particular level
    {
        objective_text (objectiveText [selectedLevel_Prefs-1], objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ());
        objective_dailoug.SetActive (true);
        small_dailoug.SetActive(false);
    }
    /// <summary>
    /// Testing hooks only; the spraying check has an empty body.
    /// </summary>
    void Update(){
		if (Input.GetKeyDown (KeyCode.Escape) && level_complete_test) { //Level Complete Dialoug //For Testing Purpose
			level_complete_test = false;
			level_complete_dailoug (1f);
		}
		if (level_fail_test) { //Level Fail Dialoug //For Testing Purpose
			level_fail_test = false;
			level_fail_dailoug ();
		}
        if (sprayingWater) {
        }
    }
    /// <summary>
    /// Opens the URL returned by ConsoliAds.Instance.RateUsURL in the system handler.
    /// </summary>
    public void rateUSButton(){
        if (SoundManager_Script._instance != null)
            { SoundManager_Script._instance.buttonClickSound (); }
        ConsoliGSSUtills.logScreen("User Rated from Gameplay");
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }
    public void hide_all_game_play_buttons(){ //hide all game play buttons
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);
	}
	public void show_all_game_play_buttons(){ //show all game play buttons
		gp_1.SetActive (true);
		gp_2.SetActive (true);
		gp_3.SetActive (true);
	}

    /// <summary>
    /// Clears the field, writes the "Day N:" heading with the level number, then types the
    /// objective after it.
    /// </summary>
    void objective_text(string objective,Text textfield){ //Rezing the text and assigning it to the dailoug box
		textfield.text = null;
		textfield.text = "Day " + (selectedLevel_Prefs ) + ":\n"; //Adding level number to the text

		StartCoroutine(StartTextAnimation(objective,textfield));
    }

    /// <summary>
    /// Sets the small dialog text at once, without typing.
    /// </summary>
    public void smallobjective_text(string message)
    {
        small_dailoug.transform.GetChild(0).GetComponent<Text>().text = message;

    }
    /// <summary>
    /// Types into the secondary objective dialog. This handle is not stored, so objective_textSec
    /// cannot stop it.
    /// </summary>
    public void smallobjective_text_new(string message)
    {
      
        
        StartCoroutine(delayForTextAnimation(message));

    }
    /// <summary>
    /// Clears the text first, then appends one character every 0.08 seconds of scaled time.
    /// </summary>
    IEnumerator delayForTextAnimation(string message)
    {
        secObjective_dailoug.transform.GetChild(0).GetComponent<Text>().text = null;
        for (int i = 0; i < message.Length; i++)
        {
            secObjective_dailoug.transform.GetChild(0).GetComponent<Text>().text += message[i];
            yield return new WaitForSeconds(0.08f);
        }
    }

    /// <summary>
    /// Shows the secondary dialog with empty text and no typing.
    /// </summary>
    public void ActiveObject()
    {
        secObjective_dailoug.transform.GetChild(0).GetComponent<Text>().text = null;
        secObjective_dailoug.SetActive(true);
    }
    /// <summary>
    /// Holds the running secondary typing coroutine so a newer objective can stop it. Otherwise two
    /// coroutines would interleave characters into the same Text.
    /// </summary>
    IEnumerator secObjectiveTyping;
    void objective_textSec(int index)
    {
        if (secObjectiveTyping != null) { StopCoroutine(secObjectiveTyping); }
        secObjectiveTyping = delayForTextAnimation(secObjective[index]);
        StartCoroutine(secObjectiveTyping);
    }
    /// <summary>
    /// Shows the dialog before typing starts. The index selects from secObjective, and taskHandler
    /// passes fixed indexes.
    /// </summary>
    public void openSecondaryObjective(int index){
		secObjective_dailoug.SetActive(true);


		objective_textSec (index);
	}
	IEnumerator StartTextAnimation(string objective,Text textfield){ //Animating Raizing of text in objectives dailoug
		for(int i = 0; i < objective.Length; i++)
		{
			textfield.text += objective[i];
			yield return new WaitForSeconds(0.08f);

		}
	}
	/// <summary>
	/// Closing the objective starts the level: it enables TimeScript, shows the gameplay buttons
	/// after two seconds and starts the intro for levels 1 to 7. Other levels get no intro
	/// coroutine.
	/// </summary>
	public void Ok_dailoug_pressed(){ //Event - When ok button pressed in objective dailoug
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }
		objective_dailoug.SetActive (false);
        GetComponent<TimeScript> ().enabled = true;
            if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }
			StartCoroutine(show_game_play_buttons_on_start(2f));

        if (selectedLevel_Prefs == 1)
        {
            StartCoroutine(delayedCutscene1());
        }

        if (selectedLevel_Prefs == 2)
    {
        StartCoroutine(delayedCutscene_2());
    }
    if (selectedLevel_Prefs == 3)
    {
        StartCoroutine(ExcavatorActive());
    }
    if (selectedLevel_Prefs == 4)
    {
        StartCoroutine(DumpTruckActive());
    }
    if (selectedLevel_Prefs == 5)
    {
        StartCoroutine(TrailerTruckActive());
    }
    if (selectedLevel_Prefs == 6)
    {
        StartCoroutine(CarActive());
    }
    if (selectedLevel_Prefs == 7)
    {
        StartCoroutine(Planting());
    }
}
	/// <summary>
	/// Only hides the secondary dialog; task progress is unaffected.
	/// </summary>
	public void Ok_dailoug_pressedSec(){ //Event - When ok button pressed in objective dailoug
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }
		secObjective_dailoug.SetActive (false);

		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }
	}
	/// <summary>
	/// Waits in scaled time, so a pause within the delay stretches it.
	/// </summary>
	IEnumerator show_game_play_buttons_on_start(float show_time){ //Delaying the time to show all gameplay buttons
		yield return new WaitForSeconds(show_time);
		show_all_game_play_buttons ();
	}
	/// <summary>
	/// Stores the delayed freeze so resume can stop it. The dialog opens before time slows.
	/// </summary>
	public void pause_game_play(){ //Pausing the game play
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound ();SoundManager_Script._instance.gp_Sound_Stop();}
		hide_all_game_play_buttons ();
		pauseTimeScaler = delayedTimeScaler_Pause ();
		StartCoroutine (pauseTimeScaler);
		pause_dailoug.SetActive (true);
	}
	IEnumerator pauseTimeScaler;
	/// <summary>
	/// The half-second wait lets the pause dialog show before time is slowed to almost zero. The
	/// interstitial is requested after the freeze. A resume within the wait stops it.
	/// </summary>
	IEnumerator delayedTimeScaler_Pause(){ //Level Pause Event
		yield return new WaitForSeconds (0.5f);
		Time.timeScale = 0.00001f;
		Debug.Log ("Interstitial Call Sent Now Show Ad = Pause Interstitial");
		ConsoliGSSUtills.showAd (3); //Event for showing interstitial
	}
	/// <summary>
	/// The buttons are fully restored only when the third person camera is inactive, but gp_1 is
	/// shown in both cases. timeScale returns to 1 after the pending freeze is stopped.
	/// </summary>
	public void resume_game_play(){ //Resuming the game play
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound ();SoundManager_Script._instance.gp_Sound_Resume();}
		if (!thirdPersonPlayerCam.activeInHierarchy) {
			show_all_game_play_buttons ();
			gp_1.SetActive (true);
		}
		gp_1.SetActive (true);
		StopCoroutine (pauseTimeScaler);
		Time.timeScale = 1f;
		pause_dailoug.SetActive (false);
	}
	/// <summary>
	/// Releases the joystick and resets time before reloading, since those settings would otherwise
	/// carry into the reloaded scene.
	/// </summary>
	public void restart_game_play(){ //Restart the game
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }
		Time.timeScale = 1f;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
	/// <summary>
	/// Same reset as restart, then loads scene build index 1.
	/// </summary>
	public void home(){ //Going back to main scene
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); }

		Time.timeScale = 1f;
		SceneManager.LoadScene (1);
	}
	/// <summary>
	/// Second step of the first day 10 completion: the complete dialog appears only after the rate
	/// dialog is dismissed.
	/// </summary>
	public void not_now_rate(){ //Rate us dialoug - not now button - calling level complete dialoug after this
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound ();}
			
			rate_us_dialoug.SetActive (false);
			level_complete.SetActive (true);

	}
	/// <summary>
	/// On the first call only: logs the failure, plays the fail sound, vibrates and shows the
	/// dialog. It hides the level object and mutes this scene's listener, then freezes time one
	/// second later and requests the ad.
	/// </summary>
	public void level_fail_dailoug(){ //Level fail dialoug
		if(!level_complete_or_fail_event){
			ConsoliGSSUtills.logScreen ("User Failed LevelNo : " + selectedLevel_Prefs); //Event - Level Failed
			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop();
				SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
			}
			Handheld.Vibrate ();
			level_fail.SetActive (true);
			totalLevels [selectedLevel_Prefs].SetActive (false);
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener> ().enabled = false;
			}
			StartCoroutine (delayedTimeScaler_CompleteFail());
		}
	}
	/// <summary>
	/// The delay is applied inside CompleteLevel, and the guard is checked only after it, so a fail
	/// during the wait wins.
	/// </summary>
	public void level_complete_dailoug(float delay){ //Level complete dialoug
		StartCoroutine (CompleteLevel(delay));
	}

	IEnumerator CompleteLevel(float delay){ //Level Complete Event
		yield return new WaitForSeconds (delay);
		if(!level_complete_or_fail_event){
			level_complete_or_fail_event = true;
			ConsoliGSSUtills.logScreen ("User Completed LevelNo : " + selectedLevel_Prefs);//Event - Level Completed
            // Unlocks only when the level just played is the newest unlocked one. For example,
            // selected 3 with unlocked 3 gives unlocked 4, while replaying level 2 with unlocked 4
            // changes nothing.
            if (PlayerPrefs.GetInt ("Selected_level", 1) == PlayerPrefs.GetInt ("unlockLevel", 1)) {
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1); //Increase unlocked level
				unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
			}
			Handheld.Vibrate (); //Vibrate
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
			}
			// Level 7 completion hides the next button, leaving the player to go home or restart
			// from the dialog.
			if(PlayerPrefs.GetInt("Selected_level",1)==7){
                nextbtn.SetActive(false);
                Debug.Log("selectedLevel_Prefs" + selectedLevel_Prefs);
            }
            // On day 10, the first time through, this branch saves the flag and opens the rate
            // dialog; its not now button opens the complete dialog. Later runs take the else branch.
            if (PlayerPrefs.GetInt ("Selected_level", 1) == 10 && PlayerPrefs.GetInt ("rateDialoug_show") != 1) { //Rate Dialoug
				PlayerPrefs.SetInt ("rateDialoug_show", 1);
				rate_us_dialoug.SetActive (true);
			} else { //Level Complete Dialoug
				rate_us_dialoug.SetActive (false);
				level_complete.SetActive (true);
			}
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener> ().enabled = false;
			}
			// The level is hidden after the dialog is chosen, and the freeze and ad follow one
			// second later.
			totalLevels [selectedLevel_Prefs].SetActive (false);
			StartCoroutine (delayedTimeScaler_CompleteFail()); //Freezing the game play
		}
		StopCoroutine (CompleteLevel (delay));
	}
	/// <summary>
	/// The one second wait runs at normal speed because timeScale is still 1. After the near-zero
	/// scale, any scaled-time coroutine barely advances until a reload or resume resets it.
	/// </summary>
	IEnumerator delayedTimeScaler_CompleteFail(){
		yield return new WaitForSeconds (1f);
				Time.timeScale = 0.0000001f; //Frezzing the game play
				showAds (); //Calling Interstitial
	}
	/// <summary>
	/// Moves on only if the next level index exists among the children. With eight children, level
	/// 6 goes to 7 and reloads this scene, while level 7 sets the return flags and loads scene
	/// index 1.
	/// </summary>
	public void next_button_pressed(){ //Event - Next Button After level complete
		if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound ();}
        if (SoundManager_Script._instance != null) { SoundManager_Script._instance.buttonClickSound (); SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound(); }
        if (selectedLevel_Prefs + 1 < totalLevels.Length) {
			PlayerPrefs.SetInt ("Selected_level", PlayerPrefs.GetInt ("Selected_level", 1) + 1);//Increase selected level
			selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
			Debug.Log ("selectedLevel_Prefs" + selectedLevel_Prefs);
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);//Loading selected level
		} else {
				PlayerPrefs.SetString ("Coming_From_GP", "Yes");
				PlayerPrefs.SetInt ("ChartBoastPart", 0); //Part of Chartboast ad type in main menu level number
				SceneManager.LoadScene (1);
		}
	}
    
    /// <summary>
    /// displayAdsOnce stops a second request in the same scene. "ChartBoastPart" is set to 1 before
    /// the interstitial event is sent.
    /// </summary>
    void showAds()
    {

        if (!displayAdsOnce)
        { //Show Ads
            displayAdsOnce = true; //One time call
            PlayerPrefs.SetInt("ChartBoastPart", 1); //Part of Chartboast ad type in main menu level number
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd(2); //Event for showing interstitial
        }
    }
    public void Accelerate(float val)
    {
        StartCoroutine(AccelerationDown(val));
    }
    IEnumerator AccelerationDown(float val)
    {
        yield return null;
    }
    public void Brake(bool val)
    {
    }
    public void Steer(float val)
    {
    }

    private bool racePressed;
    private bool brakePressed;

    public void DoAFlip360()
    {
    }
    public void DoAFlip180()
    {
    }
    public void DoABunnyHop()
    {
    }
}
