// Stand-in for NGUI 2.x's input side: UIEventListener (delegates for the messages that UICamera sends)
// and UICamera, whose static Click/Press/Drag/Type are the host's touch: the player's commands and the
// tests call them, and they send the messages that NGUI's camera sends when it hits the object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onHover;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The object's listener, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>Host: a mouse click on the object. It lands when the object is active, its collider
    /// (if it has one) is enabled and a UIButton/UIImageButton on it is enabled. As NGUI does: OnPress(true),
    /// OnPress(false), OnHover(true), then OnClick, each sent to all the object's scripts in component order
    /// (UIEventListener runs its delegates, UICheckbox toggles, UIButtonActivate sets its target).
    /// Returns whether it landed.</summary>
    public static bool Click(GameObject go)
    {
        if (!Hit(go)) return false;
        Notify(go, "OnPress", true);
        Release(go);
        Notify(go, "OnClick", null);
        return true;
    }

    /// <summary>Host: the mouse button goes down (true) or up (false) on the object: OnPress, and on
    /// release OnHover(true) as NGUI sends to the object the mouse is still over.</summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (!Hit(go)) return false;
        if (pressed) Notify(go, "OnPress", true);
        else Release(go);
        return true;
    }

    /// <summary>Host: a drag that starts on the object and moves by delta (UI units): press, OnDrag(delta),
    /// release. A UIDragPanelContents on the object moves its UIDraggablePanel.</summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Hit(go)) return false;
        Notify(go, "OnPress", true);
        Notify(go, "OnDrag", delta);
        Release(go);
        return true;
    }

    /// <summary>Host: types the text into the UIInput on the object, replacing what it held.</summary>
    public static bool Type(GameObject go, string text)
    {
        UIInput input = go == null ? null : go.GetComponent<UIInput>();
        if (input == null || !Hit(go)) return false;
        input.text = text;
        return true;
    }

    static bool Hit(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.collider;
        if (c != null && !c.enabled) return false;
        UIButton b = go.GetComponent<UIButton>();
        UIImageButton ib = go.GetComponent<UIImageButton>();
        return (b == null || b.isEnabled) && (ib == null || ib.isEnabled);
    }

    static void Release(GameObject go)
    {
        Notify(go, "OnPress", false);
        Notify(go, "OnHover", true);
    }

    static void Notify(GameObject go, string message, object arg)
    {
        go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }
}
