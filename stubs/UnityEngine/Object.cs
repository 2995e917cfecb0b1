// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour): plain C#, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
        /// <summary>
        /// Unity ignores a target that is not a root GameObject, or a component on one, and logs a
        /// warning. This stub instead walks up to the root of the hierarchy and sets keepOnLoad
        /// there, so passing a child flags its whole root tree.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>Deep copy of a GameObject: children, components and their fields, references inside the copy remapped.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unlike Unity, a Component passed as original fails the GameObject cast and throws
            // instead of cloning its object. CopyFields also copies every instance field, private
            // and non-serialized ones included, where Unity carries over only serialized state.
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree((GameObject)(Object)original, map);
            copy.name += "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                else if (pair.Key is GameObject source) ((GameObject)pair.Value).activeFlag = source.activeFlag;
            if (copy.activeSelf) Host.Activate(copy);
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag };
            map[source] = go;
            Transform from = source.transform, to = go.transform;
            to.position = from.position; to.rotation = from.rotation;
            to.localScale = from.localScale; to.localEulerAngles = from.localEulerAngles;
            foreach (var c in source.components)
                if (!(c is Transform)) { map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true)); }
            foreach (var child in from.children)
                CopyTree(child.gameObject, map).transform.Link(to);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, keepOnLoad;
        /// <summary>
        /// Any string is accepted as a tag. Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeFlag = active;
            transform = (Transform)Attach(new Transform());
            Host.objects.Add(this);
        }

        internal Component Attach(Component c) { c.owner = this; components.Add(c); return c; }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy { get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            if (was && !activeInHierarchy) Host.Deactivate(this);
            else if (!was && activeInHierarchy) Host.Activate(this);
        }

        /// <summary>On an active object Awake and OnEnable run at once, as in Unity.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            var c = Attach((Component)Activator.CreateInstance(componentType, true));
            if (c is MonoBehaviour && activeInHierarchy) Host.Activate(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public bool CompareTag(string value) { return tag == value; }

        /// <summary>Calls the named method, private ones too, on every script of this active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Host.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string value) { return owner.CompareTag(value); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    /// <summary>Each value is stored as set; a parent does not move its children.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Stored apart from rotation, so setting either leaves the other unchanged. In Unity, the
        /// local Euler angles are read from and written through to the transform's rotation.
        /// </summary>
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            Link(newParent);
            bool now = gameObject.activeInHierarchy;
            if (was && !now) Host.Deactivate(gameObject);
            else if (!was && now) Host.Activate(gameObject);
        }
        internal void Link(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy) Host.SyncEnabled(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>Runs the routine at once up to its first yield; on an inactive object it starts nothing.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, body = routine };
            Host.routines.Add(c);
            Host.Step(c);
            return c;
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Host.routines)
                if (c.owner == this && ReferenceEquals(c.body, routine)) c.dead = true;
        }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal bool dead;
        internal int yieldFrame;
        internal double wakeTime;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
