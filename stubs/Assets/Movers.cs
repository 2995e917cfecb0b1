// Stand-in for the bought waypoint mover (SWS.splineMove) and Unity's standard-asset rotator (AutoMoveAndRotate): they move nothing.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused;

        public void Pause(float seconds)
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
    }
}
