// Stand-in for Unity's built-in components, assets and physics queries: plain state, no sound, picture or simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Records the clip it was asked to play.</summary>
    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string animation) { return playing == animation; }
    }
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class RuntimeAnimatorController : Object { }
    public class Material : Object
    {
        public Texture mainTexture;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box collider on an active object that the ray crosses; boxes that
        /// hold the origin are skipped, and so are those beyond maxDistance. Boxes are axis-aligned:
        /// position, size times localScale.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            float length = direction.magnitude;
            if (length == 0) return false;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x / length, direction.y / length, direction.z / length };
            foreach (var go in Host.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled || box.destroyed) continue;
                    Vector3 p = go.transform.position, s = go.transform.localScale;
                    float[] center = { p.x, p.y, p.z };
                    float[] half = { Math.Abs(box.size.x * s.x) / 2, Math.Abs(box.size.y * s.y) / 2, Math.Abs(box.size.z * s.z) / 2 };
                    float near = 0, far = float.PositiveInfinity;
                    bool inside = true, miss = false;
                    for (int i = 0; i < 3 && !miss; i++)
                    {
                        float lo = center[i] - half[i] - o[i], hi = center[i] + half[i] - o[i];
                        if (lo > 0 || hi < 0) inside = false;
                        if (d[i] == 0) { miss = lo > 0 || hi < 0; continue; }
                        float t1 = lo / d[i], t2 = hi / d[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                        miss = near > far;
                    }
                    if (inside || miss || near >= best) continue;
                    best = near;
                    hitInfo = new RaycastHit { collider = box, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
