/*
 * Shows one achievement's name with a fixed sprite, visible only when the current role's
 * achievements dictionary holds that achievement's ID.
 */
using UnityEngine;

/// <summary>Achievement箱包</summary>
public class AchievementManager : MonoBehaviour
{
    public UISprite     MUiSprite;
    public UILabel      MUiLabel;

    public void SetAchievement(UiAchievement mUiAchievement)
    {
        MUiLabel.text = mUiAchievement.Name;
        MUiSprite.spriteName = "xunzhang";
        MUiSprite.enabled = Global.CurrentRole.achievements.ContainsKey(mUiAchievement.ID);
    }
}
