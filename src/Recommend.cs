using UnityEngine;

/// <summary>
/// 推荐 window "Recommend": offers one costume piece (FashionId) for pay. When gunshiTest reports the
/// payment, the piece is owned and worn at once, and the window closes.
/// </summary>
public class Recommend : MonoBehaviour
{
    public string FashionId;

    /// <summary>
    /// Owns the piece as FashionManager.BuyFashionSuccess does (with its achievement) and wears it in
    /// its slot as the gift windows' Equip does; the run's ZhuangBei reads HaveFashions.
    /// </summary>
    public void BuyAndEquipSucceed()
    {
        UiFashion fashion = Global.Fashions[FashionId];
        if (!Global.CurrentRole.Entitys.ContainsKey(fashion.ID))
        {
            Global.CurrentRole.Entitys.Add(fashion.ID, "1");
        }
        if (!Global.CurrentRole.achievements.ContainsKey(fashion.ID + "1"))
        {
            Global.CurrentRole.achievements.Add(fashion.ID + "1", fashion.ID + "1");
        }
        fashion.Own = true;
        fashion.Dress = true;
        Global.CurrentRole.HoldEntitys[fashion.Type] = fashion.ID;
        Global.HaveFashions[fashion.Type] = fashion;
        DataSave.Instance.SaveRole(Global.CurrentRole);
        AudioController.Play("24002");
        NGUITools.SetActive(gameObject, false);
    }
}
