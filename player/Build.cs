using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Names a method that builds a scene's objects.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class SceneAttribute : Attribute { public readonly string Name; public SceneAttribute(string name) { Name = name; } }

/// <summary>Names a method that builds a prefab that the code loads from Resources by this path.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class PrefabAttribute : Attribute { public readonly string Path; public PrefabAttribute(string path) { Path = path; } }

/// <summary>
/// What the engine does when it loads a scene or a prefab: the objects that the scripts find or are wired
/// to, with the project's components and their public fields set as the inspector would.
/// </summary>
public static class Build
{
    static readonly Dictionary<string, MethodInfo> scenes = new Dictionary<string, MethodInfo>();

    /// <summary>Registers every [Scene] and [Prefab] builder with the engine stand-in.</summary>
    public static void Register()
    {
        foreach (MethodInfo m in typeof(Build).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            foreach (SceneAttribute s in m.GetCustomAttributes<SceneAttribute>()) scenes[s.Name] = m;
            foreach (PrefabAttribute p in m.GetCustomAttributes<PrefabAttribute>())
            {
                MethodInfo pm = m;
                Engine.Prefabs[p.Path] = () => (GameObject)pm.Invoke(null, null);
            }
        }
        Engine.SceneBuilder = name =>
        {
            MethodInfo m;
            if (!scenes.TryGetValue(name, out m)) m = scenes.FirstOrDefault(s => s.Key.EndsWith("*") && name.StartsWith(s.Key.TrimEnd('*'))).Value;
            if (m == null) throw new InvalidOperationException("no builder for scene " + name);
            m.Invoke(null, m.GetParameters().Length == 0 ? null : new object[] { name });
        };
    }

    /// <summary>A new object under the parent, with the given components.</summary>
    public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        GameObject g = new GameObject(name);
        if (parent != null) { g.transform.parent = parent.transform; g.transform.localPosition = Vector3.zero; g.transform.localScale = Vector3.one; }
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>A new object under the parent holding one component of type T.</summary>
    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>A prefab asset: out of the scene until cloned.</summary>
    public static GameObject Prefab(string name, params Type[] components)
    {
        GameObject g = Engine.Asset(new GameObject(name));
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>
    /// Fills each public field of the component that holds a GameObject or a component (or an array of
    /// them) and is still empty with the objects below root named like the field, as the inspector would.
    /// A field is matched by its name, or by its name with an index ("Field0", "Field1" ...) for arrays.
    /// </summary>
    public static T Wire<T>(T c, GameObject root = null) where T : Component
    {
        root = root ?? c.gameObject;
        List<Transform> all = Below(root.transform).ToList();
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type ft = f.FieldType;
            if (ft.IsArray && (f.GetValue(c) == null || ((Array)f.GetValue(c)).Length == 0) && Wireable(ft.GetElementType()))
            {
                var hits = all.Where(t => t.name.StartsWith(f.Name) && t.name.Length > f.Name.Length && char.IsDigit(t.name[f.Name.Length]))
                              .OrderBy(t => int.Parse(new string(t.name.Substring(f.Name.Length).TakeWhile(char.IsDigit).ToArray()))).ToList();
                if (hits.Count == 0) continue;
                Array a = Array.CreateInstance(ft.GetElementType(), hits.Count);
                for (int i = 0; i < hits.Count; i++) a.SetValue(As(hits[i], ft.GetElementType()), i);
                f.SetValue(c, a);
            }
            else if (Wireable(ft) && (f.GetValue(c) as UnityEngine.Object) == null)
            {
                Transform hit = all.FirstOrDefault(t => t.name == f.Name);
                if (hit != null) f.SetValue(c, As(hit, ft));
            }
        }
        return c;
    }

    static bool Wireable(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }
    static object As(Transform t, Type type) { return type == typeof(GameObject) ? (object)t.gameObject : t.gameObject.GetComponent(type); }
    static IEnumerable<Transform> Below(Transform t)
    {
        yield return t;
        foreach (Transform c in t) foreach (Transform d in Below(c)) yield return d;
    }
}
