using UnityEngine;

/// <summary>
/// "06gameAnimate", the intro before a run: gameAnimationUI on "UI_Manager" (a tip, the stage's Spine intro
/// whose end loads 014gameStart, the skip button "btn_skin") and playNewAnimation with its clips
/// (AnimationManager, AnimationOp), which loads 014gameStart at its clip's end as well.
/// </summary>
public static class GameAnimateScene
{
    [Scene("06gameAnimate")]
    static void Scene()
    {
        GameObject m = Build.Obj("UI_Manager");
        Common.Methods(m);
        gameAnimationUI ui = m.AddComponent<gameAnimationUI>();
        ui.Animations = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            SkeletonAnimation sa = Build.Add<SkeletonAnimation>("Animations" + i, m);
            sa.skeletonDataAsset = new SkeletonDataAsset();
            sa._animationName = "animation";
            sa.gameObject.SetActive(false);
            ui.Animations[i] = sa.gameObject;
        }
        ui.btnSkin = Common.Button("btn_skin", m);
        ui.TargeTransform = m.transform;
        Common.Label("TipUiLabel", m);
        Common.Sprite("AnimationSprite", m);
        Build.Wire(ui);

        GameObject clips = Build.Obj("Camera2");
        LevelScene.Dialogues(clips);
        clips.AddComponent<playNewAnimation>();
    }
}
