// Stand-in for NGUI 2.x's layout and scrolling: UIGrid, UIDraggablePanel, UIDragPanelContents, SpringPanel
// and UICenterOnChild. Positions are real (local units, one per pixel); no momentum and no bounds (the
// widgets have no size here), nothing drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Cells per line; 0 keeps all in one line.</summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Lays the children out at the next Update.</summary>
    public bool repositionNow = false;
    public bool sorted = false;
    public bool hideInactive = true;

    bool mStarted;

    void Start() { mStarted = true; Reposition(); }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>Puts the children in cells from the grid's origin: along x then down in lines when
    /// horizontal, down then along x when vertical; by name when sorted; inactive ones skipped.</summary>
    void Reposition()
    {
        if (!mStarted) { repositionNow = true; return; }
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (!hideInactive || t.gameObject.activeInHierarchy) list.Add(t);
        if (sorted) list.Sort((a, b) => string.Compare(a.name, b.name));
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    /// <summary>How a drag moves the panel on each axis, e.g. (1, 0, 0) for a horizontal list.</summary>
    public Vector3 scale = Vector3.one;
    /// <summary>Called when a press on the panel's contents is released.</summary>
    public OnDragFinished onDragFinished;

    internal UIPanel panel { get { return GetComponent<UIPanel>(); } }

    /// <summary>A draggable panel is a UIPanel (NGUI requires one on the object).</summary>
    void Awake() { if (panel == null) gameObject.AddComponent<UIPanel>(); }

    /// <summary>A press stops the panel's spring; the release ends the drag.</summary>
    internal void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        if (pressed)
        {
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null) sp.enabled = false;
        }
        else if (onDragFinished != null) onDragFinished();
    }

    internal void Drag(Vector2 delta)
    {
        if (enabled && gameObject.activeInHierarchy) MoveRelative(Vector3.Scale(delta, scale));
    }

    /// <summary>Moves the panel and its clip centre the other way, so the view stays where it is.</summary>
    void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector4 cr = p.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            p.clipRange = cr;
        }
    }
}

public class UIDragPanelContents : MonoBehaviour
{
    /// <summary>The panel that a press and drag on this object move; the nearest parent's when empty.</summary>
    public UIDraggablePanel draggablePanel;

    void Start()
    {
        if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (enabled && gameObject.activeInHierarchy && draggablePanel != null) draggablePanel.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.activeInHierarchy && draggablePanel != null) draggablePanel.Drag(delta);
    }
}

/// <summary>Moves its object's local position towards target each frame (in real time), then disables
/// itself and calls onFinished.</summary>
public class SpringPanel : IgnoreTimeScale
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    float mThreshold = 0f;

    void Update()
    {
        float delta = UpdateRealTimeDelta();
        Transform t = transform;
        if (mThreshold == 0f) mThreshold = (target - t.localPosition).magnitude * 0.005f;
        bool trigger = false;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, SpringLerp(strength, delta));
        if (mThreshold >= (after - target).magnitude)
        {
            after = target;
            enabled = false;
            trigger = true;
        }
        t.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x;
            cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
        if (trigger && onFinished != null) onFinished();
    }

    /// <summary>NGUI's spring: per millisecond the value closes strength/1000 of the distance.</summary>
    static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);
    }

    /// <summary>Springs the object to pos, adding a SpringPanel when it has none; onFinished is cleared.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled)
        {
            sp.mThreshold = 0f;
            sp.enabled = true;
        }
        return sp;
    }
}

/// <summary>On enable and after each drag of its parent UIDraggablePanel, springs the panel so that the
/// active child nearest to the panel's view centre sits on it; onFinished is called when it arrives.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;

    UIDraggablePanel mDrag;
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void OnEnable() { Recenter(); }

    void OnDragFinished() { if (enabled) Recenter(); }

    void Recenter()
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (mDrag == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work");
                enabled = false;
                return;
            }
            mDrag.onDragFinished = OnDragFinished;
        }
        UIPanel panel = mDrag.panel;
        if (panel == null) return;

        Transform dt = mDrag.transform;
        Vector3 center = dt.localPosition + new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
        if (dt.parent != null) center = dt.parent.TransformPoint(center);

        float min = float.MaxValue;
        Transform closest = null;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeInHierarchy) continue;
            float dist = (t.position - center).magnitude;
            if (dist < min) { min = dist; closest = t; }
        }
        if (closest == null) { mCenteredObject = null; return; }

        mCenteredObject = closest.gameObject;
        Vector3 offset = dt.InverseTransformPoint(closest.position) - dt.InverseTransformPoint(center);
        if (mDrag.scale.x == 0f) offset.x = 0f;
        if (mDrag.scale.y == 0f) offset.y = 0f;
        if (mDrag.scale.z == 0f) offset.z = 0f;
        SpringPanel.Begin(mDrag.gameObject, dt.localPosition - offset, springStrength).onFinished = onFinished;
    }
}
