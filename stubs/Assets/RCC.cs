// Stand-in for the bought car controller asset (RCC_CarControllerV3, RCC_Camera): only the members the scripts call, no driving.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    /// <summary>The camera keeps the vehicle it is given.</summary>
    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }
}
