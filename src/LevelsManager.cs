using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 章节: one chapter cell of the chapter picker, named after its key in Global.Levels. The picture is
/// white when the chapter is open (chapter 1, or all three stages of the chapter before it complete)
/// and gray when it is locked.
/// </summary>
public class LevelsManager : MonoBehaviour
{
    public UISprite MUiSprite;

    public UiLevel MUiLevel;

    void Start()
    {
        MUiLevel = Global.Levels[name];
        // Chapters above 3 take their atlas from the bundles loadingUI loaded (as CustomManager does).
        if (MUiLevel.Level > 3 && Global.LevelCustomAtlases.ContainsKey(MUiLevel.Level.ToString()))
        {
            MUiSprite.atlas = Global.LevelCustomAtlases[MUiLevel.Level.ToString()];
        }
        MUiSprite.spriteName = MUiLevel.SpriteName;

        List<int> before;
        bool open = MUiLevel.Level == 1
            || (Global.CurrentRole.completeList.TryGetValue((MUiLevel.Level - 1).ToString(), out before) && before != null && before.Count >= 3);
        MUiSprite.color = open ? Color.white : Color.gray;
    }
}
