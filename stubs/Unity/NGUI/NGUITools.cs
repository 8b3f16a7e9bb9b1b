// Stand-in for NGUI 2.x's NGUITools: SetActive (with NGUI's Unity 4 activation rule), AddChild and
// FindInParents.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Activates or deactivates an object. As NGUI 2 does on Unity 4: when an object is
    /// activated and none of its children is active, its children are activated too, all the way down.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; ++i) Activate(t.GetChild(i));
    }

    /// <summary>Instantiates the prefab under the parent with a zero local position and a unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>The component on the object or on the nearest of its parents that holds one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
