using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty world with the example's scenes registered.</summary>
public abstract class World
{
    protected World()
    {
        Host.Reset();
        ConsoliGSSUtills.Requests.Clear();
        GameScenes.Register(1);
    }

    /// <summary>Opens the gameplay scene on a day, as the menu does.</summary>
    protected static Gameplay_Script_Handler Play(int day)
    {
        PlayerPrefs.SetInt("Selected_level", day);
        Host.Load(GameScenes.Gameplay);
        return Gameplay_Script_Handler.gsh;
    }

    protected static InvectorJoystick Joystick(Gameplay_Script_Handler gsh)
    {
        return gsh.thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>();
    }

    protected static GameObject Node(string name, GameObject parent = null) { return GameScenes.Node(name, parent); }
}
