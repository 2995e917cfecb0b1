// Stand-in for the bought third-person character controller asset (vThirdPersonController, InvectorJoystick): no movement.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
    }
}

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}
