using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays day N (1 to 7) from the splash to its complete dialog, then presses Next and shows the
// next day's objective. Everything printed is read off the scene's objects.
int day = args.Length > 0 ? int.Parse(args[0]) : 1;
if (day < 1 || day > 7) { Console.Error.WriteLine("usage: example [day 1 to 7]"); return 1; }

Host.Reset();
GameScenes.Register(day);
Host.Load(GameScenes.Splash);
Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex == GameScenes.Gameplay, 1f);
var gsh = Gameplay_Script_Handler.gsh;
Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + ", loading screen " + Shown(gsh.loadingScreenObject));
Console.WriteLine("Objective: " + Typed(() => gsh.objective_dailoug, true));

gsh.Ok_dailoug_pressed();
Console.WriteLine("OK pressed");
var level = gsh.totalLevels_Parent.transform.GetChild(gsh.selectedLevel_Prefs);
var vehicles = new[] { GameScenes.Car, GameScenes.Excavator, GameScenes.DumpTruck, GameScenes.TrailerTruck };
var visited = new HashSet<GameObject>();
GameObject current = null;
string secondary = null, printed = null;
int still = 0;
for (int frame = 0; frame < 60 * 120 && !gsh.level_complete.activeSelf; frame++)
{
    Host.Frame();
    string text = GameScenes.DialogText(gsh.secObjective_dailoug, false);
    still = text == secondary ? still + 1 : 0;
    secondary = text;
    if (gsh.secObjective_dailoug.activeSelf && still == 30 && text != printed)
        Console.WriteLine("Secondary objective: " + (printed = text));
    // The next trigger is reached once the last one is done with the player and the objective
    // it gave has been read.
    if (current != null && current.activeInHierarchy || still < 30) continue;
    var player = GameScenes.Mother.activeSelf ? GameScenes.Mother : vehicles.FirstOrDefault(v => v.activeSelf);
    if (player == null) continue;
    for (int i = 2; i < level.childCount; i++)
    {
        var trigger = level.GetChild(i).gameObject;
        if (visited.Contains(trigger) || !trigger.activeInHierarchy || !trigger.GetComponent<BoxCollider>().enabled) continue;
        visited.Add(current = trigger);
        player.transform.position = trigger.transform.position;
        Console.WriteLine(player.name + " enters " + trigger.name);
        trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        break;
    }
}
Console.WriteLine("Complete dialog " + Shown(gsh.level_complete) + ", next button " + Shown(gsh.nextbtn)
    + ", unlocked day " + PlayerPrefs.GetInt("unlockLevel", 1));
if (!gsh.level_complete.activeSelf || !gsh.nextbtn.activeInHierarchy) return 0;

gsh.next_button_pressed();
Console.WriteLine("Next pressed");
Host.RunUntil(() => Gameplay_Script_Handler.gsh != gsh, 1f);
Console.WriteLine("Objective: " + Typed(() => Gameplay_Script_Handler.gsh.objective_dailoug, true));
return 0;

static string Shown(GameObject go) { return go.activeInHierarchy ? "shown" : "hidden"; }

// Waits for the dialog to open and its text to stop changing for half a second.
static string Typed(Func<GameObject> dialog, bool panel)
{
    Host.RunUntil(() => dialog().activeSelf, 10f);
    string last = null;
    for (int still = 0; still < 30; still++)
    {
        Host.Frame();
        string now = GameScenes.DialogText(dialog(), panel);
        if (now != last) { still = 0; last = now; }
    }
    return last.Replace("\n", " ");
}
