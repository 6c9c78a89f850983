// Stand-in for the Unity engine (not the real engine), written for this project:
// Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get => objName; set => objName = value; }

        // A destroyed object equals null, as in Unity.
        internal static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.QueueDestroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Clone(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal Transform tr;
        internal bool keep, prefab, sceneOwned, active = true;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            sceneOwned = prefab && Engine.buildingScene;
            tr = new Transform { go = this };
            components.Add(tr);
            Engine.objects.Add(this);
        }

        public Transform transform => tr;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
        internal bool IsAsset => tr.root.go.prefab;
        internal bool Live => !destroyed && !IsAsset;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// The object's own components are returned even when the object is inactive, unlike Unity,
        /// which by default returns a component only if it sits on an active object.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (var ch in tr.children.ToArray())
            {
                if (!ch.go.active) continue;
                found = ch.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T AddComponent<T>() where T : Component => (T)Engine.Add(this, typeof(T));

        public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);

        /// <summary>
        /// A tag that no live, active object carries gives null, because this stub keeps no list of
        /// defined tags, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.Live && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, enabledCalled; // enabledCalled: OnEnable sent and no OnDisable since

        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public string tag => go.tag;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public void SendMessage(string methodName) => go.SendMessage(methodName);

        // Hooks for engine components.
        internal virtual void OnAwake() { }
        internal virtual void OnEnabled() { }
        internal virtual void AfterClone() { }
        internal Component RawClone()
        {
            var c = (Component)MemberwiseClone();
            c.awoken = c.started = c.enabledCalled = c.destroyed = false;
            c.AfterClone();
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; Engine.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
        internal void SetEnabledSilently(bool value) => on = value;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartByName(this, methodName, null, false);
        public Coroutine StartCoroutine(string methodName, object value) => Engine.StartByName(this, methodName, value, true);
        public void StopCoroutine(string methodName) => Engine.StopRoutines(this, methodName);
        public void StopAllCoroutines() => Engine.StopRoutines(this, null);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        internal Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, lp);
            set => lp = parentT == null ? value
                : Div(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale);
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 right => rotation * Vector3.right;

        static Vector3 Div(Vector3 a, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : a.x / s.x, s.y == 0 ? 0 : a.y / s.y, s.z == 0 ? 0 : a.z / s.z);

        public Transform root => parentT == null ? this : parentT.root;
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (ReferenceEquals(p, parentT)) return;
            for (var t = p; t != null; t = t.parentT)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("a transform cannot be its own ancestor");
            Vector3 pos = position, sc = lossyScale;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                ls = p == null ? sc : Div(sc, p.lossyScale);
            }
            Engine.ActiveChanged(go, was);
        }

        public void SetAsLastSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        // Own space: the offset turns with the rotation (scale is not applied).
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => lr = lr * Quaternion.Euler(xAngle, yAngle, zAngle);

        internal void CopyFrom(Transform o)
        {
            lp = o.lp; lr = o.lr; ls = o.ls;
            parentT = o.parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(o)] = this;
            children.AddRange(o.children);
            foreach (var c in children) c.parentT = this;
        }
    }

    // UI objects get one of these instead of a plain Transform.
    public class RectTransform : Transform { }
}
