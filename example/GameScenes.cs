using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's saved scenes play: what each build index holds, built in code
/// under inactive roots, wired, then activated.
/// </summary>
public static class GameScenes
{
    public const int Splash = 0, Menu = 1, Gameplay = 2;

    /// <summary>The gameplay scene's objects that the scripts do not keep in a field.</summary>
    public static GameObject Mother, Car, Excavator, DumpTruck, TrailerTruck;

    public static void Register(int day)
    {
        Host.Register(Splash, BuildSplash);
        // The main menu is not in this code: as it does, choose the day and open the gameplay.
        Host.Register(Menu, () => { PlayerPrefs.SetInt("Selected_level", day); SceneManager.LoadScene(Gameplay); });
        Host.Register(Gameplay, BuildGameplay);
    }

    public static GameObject Node(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent == null) go.SetActive(false);
        else go.transform.SetParent(parent.transform);
        if (parent != null) go.SetActive(active);
        return go;
    }

    /// <summary>A dialog whose text sits at child 1/0 (objective, intro) and at child 0 (secondary, small).</summary>
    static GameObject Dialog(string name, GameObject parent)
    {
        var dialog = Node(name, parent, false);
        Node("Text", dialog).AddComponent<Text>();
        Node("Text", Node("Panel", dialog)).AddComponent<Text>();
        return dialog;
    }

    public static string DialogText(GameObject dialog, bool panel)
    {
        var holder = panel ? dialog.transform.GetChild(1).GetChild(0) : dialog.transform.GetChild(0);
        return holder.GetComponent<Text>().text;
    }

    static GameObject Trigger(string name, GameObject parent, bool active)
    {
        var trigger = Node(name, parent, active);
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        trigger.AddComponent<MeshRenderer>();
        return trigger;
    }

    static GameObject Vehicle(string name)
    {
        var vehicle = Node(name, null, false);
        vehicle.AddComponent<BoxCollider>();
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<RCC_CarControllerV3>();
        return vehicle;
    }

    static void BuildSplash()
    {
        var sound = Node("SoundManager", null);
        for (int i = 0; i < 4; i++) Node("Source" + i, sound).AddComponent<AudioSource>();
        sound.AddComponent<AudioListener>();
        var manager = sound.AddComponent<SoundManager_Script>();
        manager.volumeSilder = Node("VolumeSlider", sound).AddComponent<Slider>();
        manager.musicSilder = Node("MusicSlider", sound).AddComponent<Slider>();
        manager.mmSound = new AudioClip { name = "menu" };
        manager.gpSound = new AudioClip { name = "gameplay" };
        manager.buttonClick = new AudioClip { name = "click" };
        manager.levelFail = new AudioClip { name = "fail" };
        manager.levelComplete = new AudioClip { name = "complete" };
        var splash = Node("Splash", null);
        splash.AddComponent<SplashVideo>();
        sound.SetActive(true);
        splash.SetActive(true);
    }

    static void BuildGameplay()
    {
        var root = Node("Gameplay", null);
        var ui = Node("Canvas", root);
        var gsh = root.AddComponent<Gameplay_Script_Handler>();
        var timer = root.AddComponent<TimeScript>();
        timer.enabled = false;
        timer.TimerVal = 300;
        timer.mm_ss = true;
        timer.TimerText = Node("Timer", ui).AddComponent<Text>();

        gsh.objective_dailoug = Dialog("ObjectiveDialog", ui);
        gsh.small_dailoug = Dialog("SmallDialog", ui);
        gsh.secObjective_dailoug = Dialog("SecondaryObjectiveDialog", ui);
        gsh.IntroductionDialog = Dialog("IntroductionDialog", ui);
        gsh.IntroductionDialogOkBtn = Node("IntroOk", ui, false);
        gsh.objectiveText = new string[8];
        gsh.secObjective = new string[36];
        for (int i = 0; i < 8; i++) gsh.objectiveText[i] = "Objective of day " + (i + 1);
        for (int i = 0; i < 36; i++) gsh.secObjective[i] = "Secondary objective " + i;
        gsh.gp_1 = Node("Buttons1", ui, false);
        gsh.gp_2 = Node("Buttons2", ui, false);
        gsh.gp_3 = Node("Buttons3", ui, false);
        gsh.loadingScreenObject = Node("Loading", ui, false);
        gsh.pause_dailoug = Node("PauseDialog", ui, false);
        gsh.level_fail = Node("FailDialog", ui, false);
        gsh.level_complete = Node("CompleteDialog", ui, false);
        gsh.nextbtn = Node("Next", gsh.level_complete);
        gsh.rate_us_dialoug = Node("RateDialog", ui, false);
        gsh.fadeToBlack = Node("Fade", ui, false);
        gsh.fadeToBlack.AddComponent<Animator>();
        gsh.imageParent = Node("Bar", ui, false).AddComponent<Image>();
        gsh.imageFiller = Node("BarFill", ui, false).AddComponent<Image>();
        gsh.imageFiller.fillAmount = 0;
        gsh.taskslider = Node("TaskSlider", ui, false).AddComponent<Slider>();
        gsh.fireSlider = Node("FireSlider", ui, false).AddComponent<Slider>();
        gsh.vehicleControls = Node("VehicleControls", ui, false);
        gsh.excavator_controls = Node("ExcavatorControls", ui, false);
        gsh.thirdPersonControl = Node("ThirdPersonControls", ui, false);
        Node("Pad", gsh.thirdPersonControl);
        var sticks = Node("Sticks", gsh.thirdPersonControl);
        Node("Stick0", sticks);
        Node("Stick1", sticks);
        Node("Joystick", sticks).AddComponent<InvectorJoystick>();
        gsh.Touchpad = Node("Touchpad", ui);
        gsh.tutorial = Node("Tutorial", ui);
        gsh.charactersImages = Node("Characters", ui);
        for (int i = 0; i < 4; i++) { Node("Step" + i, gsh.tutorial, false); Node("Picture" + i, gsh.charactersImages, false); }
        gsh.TutorialText = new[] { "First message", "Second message", "Third message", "Fourth message" };

        gsh.env = Node("Environment", root, false);
        gsh.thirdPersonPlayerCam = Node("PlayerCamera", root, false);
        gsh.vehicleCam = Node("VehicleCamera", root, false);
        gsh.vehicleCam.AddComponent<RCC_Camera>();
        gsh.cutscene5 = Node("Cutscene5", root, false);
        gsh.Cutscene_new = Node("CutsceneNew", root, false);
        gsh.Cutscene7 = Node("Cutscene7", root, false);
        Node("Shot", gsh.cutscene5, false);
        Node("Shot", gsh.Cutscene_new, false);
        gsh.Animator_Default = new RuntimeAnimatorController { name = "default" };
        gsh.sprayWater = Node("SprayWater", root);
        gsh.sprayWater.AddComponent<AudioSource>();
        gsh.vaccumbutton = Node("VacuumButton", ui, false);
        gsh.vaccumbutton.AddComponent<AudioSource>();
        gsh.Guitar_button = Node("GuitarButton", ui);
        gsh.Guitar_button.AddComponent<AudioSource>();
        gsh.hoseInHand_Person = Node("HoseMother", root, false);
        gsh.VaccumMan = Node("VacuumMother", root, false);
        gsh.Guitar_Mom = Node("GuitarMother", root, false);
        gsh.DoorOpenBtn = Node("DoorButton", ui);
        gsh.Door = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            gsh.Door[i] = Node("Door" + i, root);
            gsh.Door[i].AddComponent<Animator>().enabled = false;
            gsh.Door[i].AddComponent<BoxCollider>();
        }
        gsh.civilClothes = Node("CivilClothes", root);
        gsh.fireFighterClothes = Node("FirefighterClothes", root, false);
        gsh.pantsMaterial = new Material();
        gsh.civilClothes_tex = new Texture { name = "civil" };
        gsh.firefighterClothes_tex = new Texture { name = "firefighter" };

        Mother = Node("Mother", null, false);
        Mother.tag = "Player";
        Mother.AddComponent<BoxCollider>();
        Mother.AddComponent<Rigidbody>();
        Mother.AddComponent<Animator>();
        Mother.AddComponent<Invector.CharacterController.vThirdPersonController>();
        gsh.thirdPersonPlayer_Mother = Mother;
        Car = gsh.playerCar = Vehicle("Car");
        var body = Node("Body", Car);
        for (int i = 0; i < 4; i++) Node("Part" + i, body, false);
        for (int i = 1; i < 6; i++) Node("Part" + i, Car);
        Excavator = gsh.excavator = Vehicle("Excavator");
        DumpTruck = gsh.dumpTruck = Vehicle("DumpTruck");
        TrailerTruck = gsh.trialeTruck = Vehicle("TrailerTruck");

        // Day N is child N: child 0 vehicle spawn, child 1 walking spawn, the day's triggers, last
        // the finish trigger. Day 0 is never opened.
        var days = gsh.totalLevels_Parent = Node("Levels", root);
        for (int day = 0; day < 8; day++)
        {
            var level = Node("Day" + day, days, false);
            Node("VehicleSpawn", level).transform.position = new Vector3(day * 100, 0, 0);
            Node("WalkingSpawn", level).transform.position = new Vector3(day * 100, 0, 5);
            var spots = new System.Collections.Generic.List<LevelTaskHandler>();
            if (day == 2)
            {
                gsh.playerCarEnter = Trigger("CarDoor", level, true);
                gsh.playerCarEnter.AddComponent<PlayerEntering_Car>().enableCarControls = true;
            }
            int count = day == 1 ? 4 : day == 2 ? 4 : day >= 3 && day <= 6 ? 1 : 0;
            for (int i = 0; i < count; i++)
            {
                var spot = Trigger("Spot" + i, level, i == 0).AddComponent<LevelTaskHandler>();
                spot.transform.position = new Vector3(day * 100 + 10 * (i + 1), 0, 0);
                spot.finalSpot = day != 1 && i == count - 1;
                if (i > 0) spots[i - 1].spawnNextTrigger = spot.gameObject;
                spots.Add(spot);
            }
            var finish = Trigger("Finish", level, day == 7);
            finish.transform.position = new Vector3(day * 100 + 60, 0, 0);
            Node("Effect", finish, false);
            var end = finish.AddComponent<LevelCompletehandler>();
            end.Camera = Node("FinishCamera", finish, false);
            if (day == 1) spots[count - 1].spawnNextTrigger = finish;
        }

        root.SetActive(true);
    }
}
