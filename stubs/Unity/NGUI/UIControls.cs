// Stand-in for NGUI 2.x's controls: UIButton, UIImageButton, UICheckbox, UIInput, UISlider and
// UIButtonActivate. They answer the messages that UICamera sends (OnClick) and keep their state; nothing
// is drawn.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    bool mEnabled = true;

    /// <summary>A button is enabled when its collider is (NGUI clicks only what its ray hits); one
    /// without a collider keeps the flag itself.</summary>
    public bool isEnabled
    {
        get { Collider c = collider; return c != null ? c.enabled : mEnabled; }
        set { Collider c = collider; if (c != null) c.enabled = value; else mEnabled = value; }
    }
}

public class UIImageButton : MonoBehaviour
{
    bool mEnabled = true;

    /// <summary>As UIButton.isEnabled: the collider's enabled state.</summary>
    public bool isEnabled
    {
        get { Collider c = collider; return c != null ? c.enabled : mEnabled; }
        set { Collider c = collider; if (c != null) c.enabled = value; else mEnabled = value; }
    }
}

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public bool startsChecked = true;
    /// <summary>When set, the checkbox is a radio button: checking it unchecks the others under this
    /// root, and a click cannot uncheck it.</summary>
    public Transform radioButtonRoot;
    /// <summary>Receives functionName(bool) on each change; this object when left empty.</summary>
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public OnStateChange onStateChange;

    bool mChecked = true;
    bool mStarted;

    public bool isChecked
    {
        get { return mChecked; }
        set { if (radioButtonRoot == null || value || !mStarted) Set(value); }
    }

    void Start()
    {
        if (eventReceiver == null) eventReceiver = gameObject;
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick() { if (enabled) isChecked = !isChecked; }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
        }
        else if (mChecked != state)
        {
            if (radioButtonRoot != null && state)
                foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                    if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
            mChecked = state;
            if (onStateChange != null) onStateChange(mChecked);
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UIInput : MonoBehaviour
{
    /// <summary>Shows the text; the label's own text at start is the default text shown while empty.</summary>
    public UILabel label;

    string mText = "";
    string mDefaultText = "";
    bool mDoInit = true;

    public string text
    {
        get { Init(); return mText; }
        set
        {
            Init();
            mText = value;
            if (label != null) label.text = string.IsNullOrEmpty(value) ? mDefaultText : value;
        }
    }

    void Awake() { Init(); }

    void Init()
    {
        if (!mDoInit) return;
        mDoInit = false;
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null) mDefaultText = label.text;
        else enabled = false;
    }
}

public class UISlider : MonoBehaviour
{
    /// <summary>Scaled along x to the value, from its scale at start.</summary>
    public Transform foreground;

    [SerializeField] float rawValue = 1f;
    Vector3 mSize;
    bool mInitDone;

    public float sliderValue { get { return rawValue; } set { Set(value, false); } }

    void Start() { Init(); Set(rawValue, true); }

    void Init()
    {
        mInitDone = true;
        if (foreground != null) mSize = foreground.localScale;
    }

    void Set(float input, bool force)
    {
        if (!mInitDone) Init();
        float val = Mathf.Clamp01(input);
        if (val < 0.001f) val = 0f;
        if (!force && val == rawValue) return;
        rawValue = val;
        if (foreground != null)
        {
            foreground.localScale = new Vector3(mSize.x * val, mSize.y, mSize.z);
            UIWidget w = foreground.GetComponent<UIWidget>();
            if (w != null) w.enabled = val > 0.001f;
        }
    }
}

public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    /// <summary>A click sets the target's active state to this.</summary>
    public bool state = true;

    void OnClick() { if (target != null) NGUITools.SetActive(target, state); }
}
