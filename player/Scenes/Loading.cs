/*
 * Builds the first scene, "01loading": the shared camera, music manager and downloader, then a
 * loadingUI holding a hidden tips panel with its enter button, a hidden name-entry group, a
 * slider, and the keyword, table and notice texts and two atlases it reads.
 */
using UnityEngine;

/// <summary>The first scene, "01loading": the tables, the account and name entry (loadingUI).</summary>
public static class Loading
{
    [Scene("01loading")]
    static void Scene()
    {
        Common.MainCamera2();
        Common.MusicManager();
        Common.Downloader();

        loadingUI ui = Build.Add<loadingUI>("loadingUI");
        GameObject tips = Build.Obj("Tips", ui.gameObject);
        Common.Button("EnterBtn", tips);
        tips.SetActive(false);

        GameObject input = Build.Obj("inputObj", ui.gameObject);
        // The input gets a BoxCollider so it can be clicked, and it shows its text on its child
        // label.
        UIInput name = Build.Obj("nameInput", input, typeof(BoxCollider), typeof(UIInput)).GetComponent<UIInput>();
        name.label = Common.Label("Label", name.gameObject);
        Common.Button("btnYes", input);
        Common.Button("randomBtn", input);
        input.SetActive(false);

        Build.Add<UISlider>("MUiSlider", ui.gameObject);
        ui.text = Common.Data("keywords.txt");
        // One read of tables.xml fills both fields through the chained assignment.
        ui.xmlStr = ui.CustomTextAsset = Common.Data("tables.xml");
        ui.noticeStr = Common.Data("notice.txt");
        ui.FourAtlas = Build.Prefab("level4", typeof(UIAtlas)).GetComponent<UIAtlas>();
        ui.FiveAtlas = Build.Prefab("level5", typeof(UIAtlas)).GetComponent<UIAtlas>();
        Build.Wire(ui);
    }
}
