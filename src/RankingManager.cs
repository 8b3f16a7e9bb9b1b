using UnityEngine;

/// <summary>
/// 排行榜的一行: the role's rank, name and score.
/// </summary>
public class RankingManager : MonoBehaviour
{
    public UILabel RankingLabel;
    public UILabel NameLabel;
    public UILabel ScoreLabel;

    public void SetRoleConfig(Role role)
    {
        RankingLabel.text = role.rankings.ToString();
        NameLabel.text = role.name;
        ScoreLabel.text = role.Score.ToString();
    }
}
