// Stand-in for NGUI 2.x's widgets and panel: UIWidget, UILabel, UISprite, UIAtlas and UIPanel. Nothing is
// drawn: a widget keeps its text, sprite name, atlas and colour; the atlas is a blank placeholder (its art
// is missing), so a sprite has no pixel size.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
}

public class UILabel : UIWidget
{
    string mText = "";

    /// <summary>A null or empty text clears the label.</summary>
    public string text { get { return mText; } set { mText = string.IsNullOrEmpty(value) ? "" : value; } }
}

public class UISprite : UIWidget
{
    string mSpriteName = "";

    public UIAtlas atlas { get; set; }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }

    /// <summary>Scales the widget to its sprite's pixel size; the blank atlas holds no sprite data, so
    /// the transform stays as it is (as NGUI does for a sprite its atlas lacks).</summary>
    public void MakePixelPerfect() { }
}

/// <summary>A blank placeholder: the atlas's texture and sprite list are missing art.</summary>
public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    /// <summary>The clipping area in the panel's space: x, y its centre, z, w its size. A dragged or
    /// sprung panel moves its transform one way and its clip centre the other, so the view stays put.</summary>
    public Vector4 clipRange;

    /// <summary>Rebuilds the panel's draw calls; nothing is drawn here.</summary>
    public void Refresh() { }
}
