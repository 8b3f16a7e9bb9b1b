using UnityEngine;

/// <summary>
/// "005buyAction", the power-ups before a run: BuyAction on "Ui_Manager" with an item per action that the
/// stage offers (ActionManager: its icon selects it, its tick shows it bought), the cost and the gold left
/// ("CostGoldposition", "Ui_Manager"), buy-all, buy-and-start, back, the pay button, the Spine preview of
/// the selected move, the tutorial's pointing hand; and the tool boxes (cboxTool, each under an object named
/// by its item id).
/// </summary>
public static class BuyActionScene
{
    /// <summary>One tool of each kind: gold, slow-down, life, speed, tool.</summary>
    static readonly string[] Tools = { "101011", "102011", "103011", "104011", "105011" };

    [Scene("005buyAction")]
    static void Scene()
    {
        Common.MainCamera2();
        GameObject m = Build.Obj("Ui_Manager", null, typeof(StringToNumimage));
        m.GetComponent<StringToNumimage>().TargeTransform = Build.Obj("GoldNum", m).transform;
        Common.Methods(m);
        BuyAction b = m.AddComponent<BuyAction>();
        foreach (string n in new[] { "buyNstartBtnGameObject", "BackBtnGameObject", "AllBuyGameObject", "btnLottery", "shopView" }) Common.Button(n, m);
        b.actionTransform = Build.Obj("actionTransform", m, typeof(UIGrid)).transform;
        b.CostStringToNumimage = Build.Add<StringToNumimage>("CostGoldposition", m);
        b.putongSkeletonAnimation = Spine("putong", m);
        b.teshuSkeletonAnimation = Spine("teshu", m);
        Common.Label("nameLabel", m);
        Common.Sprite("HandGameObject", m, "hand");
        for (int i = 0; i < 4; i++) Build.Obj("Trans" + i, m).transform.localPosition = new Vector3(-300 + 200 * i, -100, 0);
        Common.Sprite("Tips", m, "tips").gameObject.SetActive(false);
        Common.Sprite("isFreeTag", m, "free");
        b.PanelTransform = m.transform;
        b.actionPrefab = Item();
        Build.Wire(b);

        GameObject tools = Build.Obj("Tools", m, typeof(UIGrid));
        foreach (string id in Tools)
        {
            GameObject box = Build.Obj("Checkbox", Build.Obj(id, tools), typeof(BoxCollider));
            box.AddComponent<UICheckbox>().startsChecked = false;
            box.AddComponent<cboxTool>();
        }
    }

    static SkeletonAnimation Spine(string name, GameObject parent)
    {
        SkeletonAnimation sa = Build.Add<SkeletonAnimation>(name, parent);
        sa.skeletonDataAsset = new SkeletonDataAsset();
        sa.loop = true;
        return sa;
    }

    /// <summary>An action to buy (named by its id when placed): icon (click selects), price, tick.</summary>
    static GameObject Item()
    {
        GameObject item = Build.Prefab("actionPrefab", typeof(StringToNumimage), typeof(ActionManager));
        Common.Sprite("GouSprite", item, "gou").gameObject.SetActive(false);
        Common.SpriteButton("actionIcon", item);
        Build.Obj("goldTransform", item);
        Common.Sprite("isFreeTag", item, "free");
        Build.Wire(item.GetComponent<ActionManager>());
        return item;
    }
}
