// Stand-in for the engine's (Unity 4) Object, GameObject and Component: hierarchy, components, activation,
// messages by name, Instantiate (deep clone with inner references remapped) and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string objName = "";
        internal bool destroyed;
        public virtual string name { get { return objName; } set { objName = value; } }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return id; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Cloner.Clone(original);
            Transform t = o is GameObject ? ((GameObject)o).transform : o is Component ? ((Component)o).transform : null;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

        /// <summary>
        /// A new component. As the engine, a script without a parameterless constructor is made without
        /// running its own constructors; the engine's base parts are set up.
        /// </summary>
        internal static object Create(Type t)
        {
            if (t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
            object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            Type b = t.BaseType;
            while (b.GetConstructor(Type.EmptyTypes) == null) b = b.BaseType;
            b.GetConstructor(Type.EmptyTypes).Invoke(o, null);
            return o;
        }

        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float t)
        {
            if (o == null) return;
            if (t > 0) Engine.Later(t, () => Destroy(o, 0));
            else Engine.destroyQueue.Add(o);
        }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type t)
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => t.IsInstanceOfType(c)).Cast<Object>().ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, keep, asset;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            all.Add(this);
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            foreach (Type t in types) AddComponent(t);
        }
        internal GameObject(bool bare) { all.Add(this); }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return !destroyed && selfActive && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            List<Behaviour> before = EnabledBehaviours();
            selfActive = value;
            Engine.ActivationChanged(this, before);
        }
        internal List<Behaviour> EnabledBehaviours()
        {
            return transform.Descendants().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return transform.Descendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return transform.Descendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.Where(c => type.IsInstanceOfType(c))).ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component c = (Component)Create(t);
            c.owner = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            // The options are ignored: with RequireReceiver and no method to call, this stub
            // reports nothing, unlike Unity, which logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, value);
        }
        public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value, SendMessageOptions options)
        {
            foreach (Transform t in transform.Descendants().Where(t => t.gameObject.activeInHierarchy).ToList())
                t.gameObject.SendMessage(method, value, options);
        }

        /// <summary>Finds an active object by name, or by a path "a/b/c" from a root.</summary>
        public static GameObject Find(string path)
        {
            if (path.StartsWith("/")) path = path.Substring(1);
            string[] parts = path.Split('/');
            foreach (GameObject g in all.ToList())
            {
                if (g.destroyed || g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                Transform t = g.transform; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
                if (ok) return g;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return all.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type t) { return owner.GetComponent(t); }
        public Component GetComponent(string t) { return owner.GetComponent(t); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string m) { owner.SendMessage(m); }
        public void SendMessage(string m, object v) { owner.SendMessage(m, v); }
        public void SendMessage(string m, object v, SendMessageOptions o) { owner.SendMessage(m, v, o); }
        public void BroadcastMessage(string m) { owner.BroadcastMessage(m); }
        public void BroadcastMessage(string m, object v) { owner.BroadcastMessage(m, v); }
        public Renderer renderer { get { return owner.renderer; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public Collider collider { get { return owner.collider; } }
        public Camera camera { get { return owner.camera; } }
        public GUITexture guiTexture { get { return owner.guiTexture; } }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour && !destroyed && owner.activeInHierarchy)
                    Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    /// <summary>Deep copy of an object with its children and components; references inside the copy point at the copy.</summary>
    static class Cloner
    {
        public static Object Clone(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(src, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.keep = false;
            Engine.ActivateNew(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject c = new GameObject(true) { name = g.name + (map.Count == 0 ? "(Clone)" : ""), tag = g.tag, layer = g.layer };
            c.selfActive = g.selfActive;
            map[g] = c;
            Transform t = new Transform { owner = c };
            c.transform = t; c.components.Add(t);
            t.localPosition = g.transform.localPosition; t.localScale = g.transform.localScale; t.localRotation = g.transform.localRotation;
            map[g.transform] = t;
            foreach (Component comp in g.components)
                if (!(comp is Transform))
                {
                    Component cc = (Component)Object.Create(comp.GetType());
                    cc.owner = c; c.components.Add(cc); map[comp] = cc;
                }
            foreach (Transform child in g.transform.children)
            {
                GameObject cg = Copy(child.gameObject, map);
                cg.transform.SetParentRaw(t);
            }
            return c;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // As the engine: only what it serializes (public or [SerializeField] fields of the game's
                    // scripts; the stand-ins' own state), never delegates.
                    if (f.DeclaringType == typeof(MonoBehaviour) || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsNotSerialized) continue;
                    if (f.DeclaringType.Assembly != typeof(Object).Assembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    object v = f.GetValue(from);
                    if (v is Object && map.ContainsKey((Object)v)) v = map[(Object)v];
                    else if (v is System.Collections.IList && v.GetType().IsArray)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object && map.ContainsKey((Object)a.GetValue(i))) a.SetValue(map[(Object)a.GetValue(i)], i);
                        v = a;
                    }
                    else if (v is System.Collections.IList && v.GetType().IsGenericType)
                    {
                        var l = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (System.Collections.IList)v) l.Add(e is Object && map.ContainsKey((Object)e) ? map[(Object)e] : e);
                        v = l;
                    }
                    // Values other than Objects, arrays and generic lists are set as they stand,
                    // so a field holding a class instance or a dictionary ends up shared by the
                    // original and the copy. Unity instead gives the copy its own instance of a
                    // serializable class, and leaves types it does not serialize at their initial
                    // value.
                    f.SetValue(to, v);
                }
        }
    }
}
