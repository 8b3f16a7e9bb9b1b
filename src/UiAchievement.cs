/// <summary>
/// Achievement data row: the UiBase fields plus an AchievementId.
/// </summary>
public class UiAchievement : UiBase
{
    public string AchievementId;
}
