/*
 * Drives the win screen shown after a stage is cleared. Awake binds the NGUI buttons. Start scores
 * the run once: a power bonus for three stars, total gold, result labels and a random tip sprite,
 * and then the star reveal begins. The button handlers only record a choice, and Update acts on it
 * once Global.WinScoringNum is at least 1, moving Global's stage fields forward or back and
 * loading the next scene. Nearly all state lives in the static Global class and in PlayerPrefs, so
 * the values Start and Update write are what the following scenes read.
 */
using System.Collections;
using System.Collections.Generic;
using Spine;
using System;
using UnityEngine;

public class gameStart_001_Win_Scoring : MonoBehaviour
{
    public GameObject PowerTips;

    //竞技和本关预览
    #region

    public GameObject BackBtnGameObject;

    public GameObject ReturnBtnGameObject;

    public GameObject NextBtnGameObject;

    public GameObject ShareBtnGameObject;

    public GameObject btnLotttery;

    public GameObject BoxBtn;

    public GameObject BoxPanel;

    public UISprite[] StarSprites;

    public SkeletonAnimation[] StarAnimations;

    public UILabel PowerLabel;

    public UILabel MeterLabel;

    public UILabel ActionLabel;

    public UILabel CurrentLevel;

    public UISprite TipUiSprite;
    #endregion

    #region 添加提示小图标
    public GameObject Tips;
    /// <summary>
    /// Stage table in play order. Column 0 is the display name written to Global.LevelName, and
    /// column 1 is the scene name matched against Global.SceneName. The Next path in Update finds
    /// the current row and copies the following one; its loop stops at row 13, so row i + 1 stays
    /// inside the 15 rows.
    /// </summary>
    private string[,] Levels = new string[,]
    {
        {"1 — 1","Parkour1.1"},
        {"1 — 2","Parkour1.3"},
        {"1 — 3","Parkour1.6"},

        {"2 — 1","Parkour2.2"},
        {"2 — 2","Parkour2.4"},
        {"2 — 3","Parkour2.6"},

        {"3 — 1","Parkour3.2"},
        {"3 — 2","Parkour3.5"},
        {"3 — 3","Parkour3.6"},

        {"4 — 1","Parkour4.4"},
        {"4 — 2","Parkour4.5"},
        {"4 — 3","Parkour4.6"},

        {"5 — 1","Parkour5.1"},
        {"5 — 2","Parkour5.2"},
        {"5 — 3","Parkour5.3"}
    };
    #endregion
    /// <summary>
    /// 加载数字图片
    /// </summary>
    private StringToNumimage _mStringToNumimage;

    /// <summary>
    /// GlobalMethod
    /// </summary>
    private GlobalMethod _mGlobalMethod;

    /// <summary>
    /// 金币数
    /// </summary>
    private int _goldNum;

    /// <summary>
    /// 计时器
    /// </summary>
    private float _time;

    /// <summary>
    /// 总共获得金币 = SinceEvents的计算金币  +  Role存储的原有金币
    /// </summary>
    private int _totalGold;

    private int _tempGold;

    /// <summary>
    /// Set by the first click on Back, Return or Next. Later clicks are ignored, and Update does
    /// nothing until this is true.
    /// </summary>
    private bool _isClickBtn;

    private bool _waitAllSave;

    private enum BtnEnum
    {
        /// <summary>
        /// 什么也不做
        /// </summary>
        Idle,

        /// <summary>
        /// 返回按钮，返回上级菜单
        /// </summary>
        BackBtn,

        /// <summary>
        /// 再玩一次----重开
        /// </summary>
        ReturnBtn,

        /// <summary>
        /// 下一关按钮
        /// </summary>
        NextBtn,
    }

    /// <summary>
    /// 设置按钮的初始枚举状态为 idle什么也不做
    /// </summary>
    private BtnEnum _btnEnum = BtnEnum.Idle;

    /// <summary>
    /// Binds each button to its handler and caches StringToNumimage and GlobalMethod, which must
    /// sit on this same GameObject. Start and the button handlers use both caches.
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(BoxBtn).onClick = BoxBtnClick;
        UIEventListener.Get(BackBtnGameObject).onClick = BackBtn;
        UIEventListener.Get(ReturnBtnGameObject).onClick = ReturnBtn;
        UIEventListener.Get(NextBtnGameObject).onClick = NextBtn;
        UIEventListener.Get(ShareBtnGameObject).onClick = ShareBtn;
        UIEventListener.Get(btnLotttery).onClick = OnLottery;
        _mStringToNumimage = this.GetComponent<StringToNumimage>();
        _mGlobalMethod = this.GetComponent<GlobalMethod>();
    }


    /// <summary>
    /// 分享到新浪
    /// </summary>
    /// <param name="go"></param>
    private void ShareBtn(GameObject go)
    {
        // Looks the share component up by the camera object's name at click time. The ShareSina
        // coroutine starts only if the component was found, and it runs on this MonoBehaviour.
        gunshiTest gun = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        if (gun)
        {
            StartCoroutine(gun.ShareSina());
        }
    }

    /// <summary>
    /// 抽奖
    /// </summary>
    /// <param name="go"></param>
    private void OnLottery(GameObject go)
    {
        // Passes a fixed order id to gunshiTest on the "Main Camera2" object.
        gunshiTest gun = GameObject.Find("Main Camera2").GetComponent<gunshiTest>();
        gun.Order("30000824934014");
    }

    /// <summary>
    /// 成就得3颗星给体力
    /// </summary>
    private void PowerByStars()
    {
        if (Global.starNum != 3) { return; }  //不是3颗星进来后直接return
        // Only exactly three stars reach this point. The role gains one power here, and SaveRole
        // at the end stores it.
        Global.CurrentRole.power++;
        NGUITools.SetActive(PowerTips, true);
        // The tip tweens for 2.5 s to y = -180. When the tween finishes, the tip is hidden and put
        // back at y = -420, ready for the next tween to start from there.
        TweenPosition.Begin(PowerTips, 2.5f, new Vector3(0, -180f, -450))
            .onFinished = param =>
        {
            PowerTips.SetActive(false);
            PowerTips.transform.localPosition = new Vector3(0, -420f, -450f);
        };
        // The three-star count is kept both in Global and in PlayerPrefs.
        Global.ThreeStarfinishNum++;
        PlayerPrefs.SetInt("ThreeStarfinishNum", Global.ThreeStarfinishNum);
        DataSave.Instance.SaveRole(Global.CurrentRole);
    }

    private void Start()
    {
        //诡秘宝箱获得crsp
        if (Global.BoxNum != 0)
        {
            // The box panel opens at once whenever any box was earned, meaning Global.BoxNum is
            // not zero.
            BoxPanel.SetActive(true);
        }
        PowerByStars();
        // Total shown is the gold picked up in this run plus Global.RewardGold. For example, 120 +
        // 30 displays 150 through StringToNumimage.
        _goldNum = Global.playingGold;
        //总金币 = 获取的金币  +  已有的金币数
        _totalGold = _goldNum + Global.RewardGold;
        // Each win screen counts one more won stage, stored in Global and in PlayerPrefs.
        Global.renyifinishNum++;
        PlayerPrefs.SetInt("renyifinishNum", Global.renyifinishNum);
        // Complete handlers are attached first, and then every star animation is hidden.
        // ActivateStars turns them back on later, and each one's Complete event swaps its sprite
        // to "star".
        CompleteStarAnimation();
        for (int i = 0; i < StarAnimations.Length; i++)
        {
            NGUITools.SetActive(StarAnimations[i].gameObject, false);
        }
        //随机胜利提示
        string s = string.Empty;
        if (Global.starNum != 3)
        {
            // Range with int bounds excludes the upper bound, so pick is 1 or 2 here and 1 to 3 in
            // the three-star branch.
            var pick = UnityEngine.Random.Range(1, 3);
            if (pick == 1)
            {
                s = "zaijiabajin";
            }
            else if (pick == 2)
            {
                s = "manxingdajiang";
            }
        }
        else
        {
            var pick = UnityEngine.Random.Range(1, 4);
            if (pick == 1)
            {
                s = "ganzaijiyidianma";
            }
            else if (pick == 2)
            {
                s = "wodeshengyayipianwuhui";
            }
            else if (pick == 3)
            {
                s = "zaoshuizaoqi";
            }
            else
            {
                s = "zaoshuizaoqi";
            }
        }
        // MakePixelPerfect resizes the widget to the chosen sprite's own size.
        TipUiSprite.spriteName = s;
        TipUiSprite.MakePixelPerfect();

        //填充数字
        _mStringToNumimage.SetNumToImage(_totalGold.ToString());
        // The labels show remaining power, completed actions and distance rounded to whole metres
        // with F0, so 152.7 gives 153.
        PowerLabel.text = "剩余血量:    " + Global.power;
        MeterLabel.text = "完成路程:    " + Global.distance.ToString("F0") + " m";
        ActionLabel.text = "完成动作:    " + Global.ActionCompleteNum.ToString();
        CurrentLevel.text = "—— 当前关卡:    " + Global.LevelName + " ——";

        //判断是否是最后一关
        if (Global.noLevel.Equals(14))
        {
            // Stage index 14 is the last row of the stage table, so no Next button is offered
            // there.
            NGUITools.SetActive(NextBtnGameObject,false);
        }

        //启动时判断是否获得过星星奖励
        if (Global.starNum.Equals(0))
        {
            // With no stars, both the star reveal and the Tips fade are skipped.
            return;
        }

        StartCoroutine(ActivateStars());
        // Tips fades in over 0.5 s, then fades out over 1 s once the first tween finishes.
        TweenAlpha.Begin(Tips,0.5f,1).onFinished = tween =>
        {
            TweenAlpha.Begin(Tips, 1, 0);
        };
    }

    /// <summary>
    /// Acts on a recorded button only while Global.WinScoringNum is 1 or more. Every non-idle case
    /// sets it back to 0, so the scene load starts once even though _isClickBtn stays true.
    /// </summary>
    private void Update()
    {
        if (!_isClickBtn || Global.WinScoringNum < 1) { return; }
        switch (_btnEnum)
        {
            case BtnEnum.Idle:
                break;
            case BtnEnum.BackBtn:
                Global.WinScoringNum = 0;
                // Indexes 5, 11 and 17 set only returnLevel. Any other index sets returnCustom and
                // clears returnLevel.
                if (Global.noLevel.Equals(5) || Global.noLevel.Equals(11) || Global.noLevel.Equals(17))
                {
                    Global.returnLevel = true;
                }
                else
                {
                    Global.returnCustom = true;
                    Global.returnLevel = false;
                }
                // Leaving through Back gives one power back to the role before the main view
                // loads.
                Global.CurrentRole.power++;
                Application.LoadLevelAsync("03mainView");
                break;
            case BtnEnum.ReturnBtn:
                Global.WinScoringNum = 0;
                // With power left, the replay goes through 005buyAction; with none, it goes to the
                // main view.
                if (Global.CurrentRole.power > 0)
                {
                    Application.LoadLevelAsync("005buyAction");
                }
                else
                {
                    Application.LoadLevelAsync("03mainView");
                }
                break;
            case BtnEnum.NextBtn:
                Global.WinScoringNum = 0;

                // Indexes 2, 5, 8 and 11 are the third stage of chapters 1 to 4 in the stage
                // table. At these indexes Next sets returnLevel and goes to the main view instead
                // of starting another stage.
                if (Global.noLevel.Equals(2) || Global.noLevel.Equals(5) || Global.noLevel.Equals(8) || Global.noLevel.Equals(11))
                {
                    Global.returnLevel = true;
                    Application.LoadLevelAsync("03mainView");
                }
                else if (Global.noLevel < Global.strLevels.Length)
                {
                    Global.noLevel++;
                    // Maps the new stage index to a chapter number, three stages to a chapter as in
                    // the stage table; an index of 15 or more leaves levels unchanged.
                    if (Global.noLevel >= 0 && Global.noLevel < 3)
                    {
                        Global.levels = 1;
                    }
                    else if (Global.noLevel >= 3 && Global.noLevel < 6)
                    {
                        Global.levels = 2;
                    }
                    else if (Global.noLevel >= 6 && Global.noLevel < 9)
                    {
                        Global.levels = 3;
                    }
                    else if (Global.noLevel >= 9 && Global.noLevel < 12)
                    {
                        Global.levels = 4;
                    }
                    else if (Global.noLevel >= 12 && Global.noLevel < 15)
                    {
                        Global.levels = 5;
                    }
                    //换关卡盒子号码
                    int customNo = Convert.ToInt32(Global.customId);
                    // customId is kept as a numeric string and rises by one, so "11102" becomes
                    // "11103". A non-numeric id makes Convert.ToInt32 throw.
                    customNo++;
                    Global.customId = customNo.ToString();

                    // Finds the current scene in column 1 and moves both names to the next row. If
                    // no row matches, LevelName and SceneName stay as they were.
                    for (int i = 0; i < 14; i++)
                    {
                        if (Levels[i, 1] == Global.SceneName)
                        {
                            Global.LevelName = Levels[i + 1, 0];
                            Global.SceneName = Levels[i + 1, 1];
                            break;
                        }
                    }
                    // Same power check as Return: 005buyAction with power left, the main view
                    // otherwise.
                    if (Global.CurrentRole.power > 0)
                    {
                        Application.LoadLevelAsync("005buyAction");
                    }
                    else
                    {
                        Application.LoadLevelAsync("03mainView");
                    }
                }
                break;

        }

    }

    /// <summary>
    /// Shows one star animation per earned star, half a second apart. starNum is read once when the
    /// loop starts and must not exceed the length of StarAnimations.
    /// </summary>
    IEnumerator ActivateStars()
    {
        for (int i = 0, n = Global.starNum; i < n; i++)
        {
            NGUITools.SetActive(StarAnimations[i].gameObject, true);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// 诡秘宝箱添加crsp
    /// </summary>
    /// <param name="go"></param>
    private void BoxBtnClick(GameObject go)
    {
        BoxPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each button handler plays the click sound, accepts only the first click and shows the
    /// loading view under this transform before recording its choice for Update.
    /// </summary>
    private void NextBtn(GameObject go)
    {
        AudioController.Play("24001");
        if (_isClickBtn)
        {
            return;
        }
        _isClickBtn = true;

        _mGlobalMethod.CreateLoading(transform);

        // Index 99 leaves this flow: it resets to the first stage and loads it at once, without
        // the Update path (which would go on one stage more).
        if (Global.noLevel.Equals(99))
        {
            //跳转到关卡获取都在01Begin场景，点关卡时方便储存如下数据
            Global.noLevel = 0;
            Global.levels = 1;
            Global.customId = "11101";
            Global.LevelName = "1 — 1";
            Global.SceneName = "Parkour1.1";
            Application.LoadLevel("005buyAction");
            return;
        }
        _btnEnum = BtnEnum.NextBtn;
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
        if (_isClickBtn)
        {
            return;
        }
        _isClickBtn = true;

        _mGlobalMethod.CreateLoading(transform);

        // For index 99 the buy scene loads at once, yet the Return choice is still recorded.
        if (Global.noLevel.Equals(99))
        {
            Application.LoadLevel("005buyAction");
        }
        _btnEnum = BtnEnum.ReturnBtn;
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
        if (_isClickBtn)
        {
            return;
        }
        _isClickBtn = true;

        _mGlobalMethod.CreateLoading(transform);

        // Index 99 clears both return flags. The first time, when PlayerPrefs has no "shouchong"
        // key, the key is stored, gameStartUI.Init.ShowShouchong runs and this screen is destroyed
        // without loading a scene. Later times load 03mainView.
        if (Global.noLevel.Equals(99))
        {
            Global.returnCustom = false;
            //03mainView的初始判断
            Global.returnLevel = false;
            if (PlayerPrefs.HasKey("shouchong"))
            {
                Application.LoadLevel("03mainView");
            }
            else
            {
                PlayerPrefs.SetInt("shouchong", 1);
                gameStartUI.Init.ShowShouchong();
                Destroy(gameObject);
                return;
            }
            Destroy(gameObject);
        }
        _btnEnum = BtnEnum.BackBtn;
    }

    //下面的3个方法是得到星星然后显示动画
    private void CompleteStarAnimation()
    {
        // Requires at least three entries in both StarAnimations and StarSprites. Each Spine
        // state's Complete event sets the matching star sprite.
        StarAnimations[0].state.Complete += CompleteOne;
        StarAnimations[1].state.Complete += CompleteTwo;
        StarAnimations[2].state.Complete += CompleteThree;
    }

    private void CompleteOne(object sender, CompleteArgs e)
    {
        StarSprites[0].spriteName = "star";
    }

    private void CompleteTwo(object sender, CompleteArgs e)
    {
        StarSprites[1].spriteName = "star";
    }

    private void CompleteThree(object sender, CompleteArgs e)
    {
        StarSprites[2].spriteName = "star";
    }
}
