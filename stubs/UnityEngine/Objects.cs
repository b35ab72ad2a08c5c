// Stand-in for the Unity engine's objects (not the engine): game objects with parents, tags and
// components, destruction that makes an object equal to null, and the scripts' base class.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsDestroyed => destroyed;

        /// <summary>Destroys the object and its children at once; null is ignored.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj == null)
                return;
            obj.destroyed = true;
            Host.objects.RemoveAll(o => o.IsDestroyed);
        }

        public static void DestroyObject(GameObject obj) => Destroy(obj);

        /// <summary>Keeps the object (a component's object) and its children across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var obj = target as GameObject ?? ((Component)target).gameObject;
            while (obj.parent != null)
                obj = obj.parent;
            obj.kept = true;
        }

        static Object Alive(Object obj) => obj is null || obj.IsDestroyed ? null : obj;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly GameObject parent;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Host.objects.Add(this);
        }

        internal override bool IsDestroyed => destroyed || (parent != null && parent.IsDestroyed);

        /// <summary>Shown, updated and clickable only while it and all its parents are active.</summary>
        public bool activeInHierarchy => active && !IsDestroyed && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>The first active object with this name, as the host looks one up.</summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        internal override bool IsDestroyed => gameObject.IsDestroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine at once up to its first yield, then on from frame to frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
    }
}
