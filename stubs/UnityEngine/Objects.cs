// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): no rendering; hierarchy, messages and lifetime as the
// game's scripts rely on them. The frame loop and scene loads are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
            set { Component c = this as Component; if (c != null) c.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o == null); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// A component is removed and marked destroyed at once, and it gets OnDisable but no
        /// OnDestroy. A Transform is silently ignored. Unity delays destruction to the end of the
        /// frame, sends OnDestroy, and reports an error for a Transform.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
                Host.DestroyObject(go);
            else if (o != null && !(o is Transform))
            {
                Component c = (Component)o;
                Behaviour b = c as Behaviour;
                if (b != null && b.live) { b.live = false; Host.Send(b, "OnDisable"); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>Keeps the root object holding o across scene loads.</summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        /// <summary>
        /// Only a GameObject original works here. A component original throws a
        /// NullReferenceException, while Unity copies the component's object and returns the copied
        /// component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = (original as GameObject).Clone(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Refresh();
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        /// <summary>Components of active objects only.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, activeSelfValue = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        /// <summary>A RectTransform among the types becomes the object's transform, as for UI objects.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Host.objects.Add(this);
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Transform) transform = (Transform)c;
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Refresh();
        }

        /// <summary>Sends Awake, OnEnable and OnDisable to the scripts below whose state changed.</summary>
        internal void Refresh()
        {
            if (destroyed || Host.building) return;
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
                b.Refresh();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Refresh();
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is Behaviour) ((Behaviour)c).Refresh();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Depth first through the object and its children, active or not.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(m, methodName, value);
        }

        /// <summary>
        /// options is ignored, so RequireReceiver reports nothing when no script has the method,
        /// unlike Unity, which logs an error.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(m, methodName);
        }

        public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelfValue = activeSelfValue;
            copy.tag = tag;
            copy.layer = layer;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            // MemberwiseClone copies fields as they are, so references still point into the
            // original hierarchy. Unity remaps references to objects inside the cloned hierarchy
            // onto their copies.
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component cc = c.Copy();
                if (cc is Behaviour) ((Behaviour)cc).ResetState();
                copy.Attach(cc);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; Refresh(); }
        }

        internal void ResetState() { awoken = started = live = false; destroyed = false; }

        internal void Refresh()
        {
            if (Host.building || destroyed || gameObject.destroyed) return;
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Host.Send(this, "Awake");
            }
            bool now = !destroyed && enabledValue && gameObject.activeInHierarchy;
            if (!awoken || now == live) return;
            live = now;
            Host.Send(this, now ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the method of that name after the given scaled time.</summary>
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Pending(this, methodName, Time.time + time)); }

        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(p => p.owner == this && p.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Host.Pending p = new Host.Pending(this, routine);
            Host.Step(p);
            return new Coroutine();
        }
    }

    public class Coroutine : YieldInstruction { }

    public class Transform : Component
    {
        Vector3 localPositionValue, localScaleValue = Vector3.one, localEuler;
        Quaternion localRotationValue = Quaternion.identity;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value.normalized; localEuler = localRotationValue.eulerAngles; }
        }

        /// <summary>Reads back, within 0..360, the angles last written.</summary>
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Mathf.Repeat360(localEuler.x), Mathf.Repeat360(localEuler.y), Mathf.Repeat360(localEuler.z)); }
            set { localEuler = value; localRotationValue = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) + parent.position; }
            set { localPosition = parent == null ? value : Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { if (parent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value); }
        }

        /// <summary>Keeps the world position, rotation and scale.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = p;
            if (p != null) p.children.Add(this);
            position = pos;
            rotation = rot;
            localScale = p == null ? scale : Divide(scale, p.lossyScale);
            gameObject.Refresh();
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This is simply localPosition's x and y, whereas Unity measures anchoredPosition from the
        /// anchors and pivot.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
        public Vector2 sizeDelta;
    }
}
