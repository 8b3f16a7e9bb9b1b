using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Result screen for the endless mode: updates and shows the best distance, coins and actions next
/// to this run.
/// </summary>
public class gameStart_002_Win_Unlimited : MonoBehaviour
{


    #region  Btn
    private GameObject backBtnGameObject;

    private GameObject returnBtnGameObject;

    private GameObject nextBtnGameObject;

    #endregion

    #region label
    /// <summary>
    /// 最大米数
    /// </summary>
    private UILabel maxMeter;
    /// <summary>
    /// 最大白金币数
    /// </summary>
    private UILabel maxGlod;
    /// <summary>
    /// 最大动作数
    /// </summary>
    private UILabel maxAction;
    /// <summary>
    /// 当前米数
    /// </summary>
    private UILabel mMeter;
    /// <summary>
    /// //当前白金币数
    /// </summary>
    private UILabel mGlod;
    /// <summary>
    /// 当前动作数
    /// </summary>
    private UILabel mAction;

    #endregion

    void Start()
    {
        #region  Btn
        backBtnGameObject = transform.FindChild("002_Btn_Back").gameObject;
        UIEventListener.Get(backBtnGameObject).onClick = BackBtn;

        returnBtnGameObject = transform.FindChild("003_Btn_Return").gameObject;
        UIEventListener.Get(returnBtnGameObject).onClick = ReturnBtn;

        nextBtnGameObject = transform.FindChild("004_Btn_Next").gameObject;
        UIEventListener.Get(nextBtnGameObject).onClick = NextBtn;
        #endregion

        #region label
        maxMeter = transform.FindChild("005_Labels/001_Top/001_Meter").GetComponent<UILabel>();
        maxGlod = transform.FindChild("005_Labels/001_Top/002_Gold").GetComponent<UILabel>();
        maxAction = transform.FindChild("005_Labels/001_Top/003_Action").GetComponent<UILabel>();
        mMeter = transform.FindChild("005_Labels/002_Now/001_Meter").GetComponent<UILabel>();
        mGlod = transform.FindChild("005_Labels/002_Now/002_Gold").GetComponent<UILabel>();
        mAction = transform.FindChild("005_Labels/002_Now/003_Action").GetComponent<UILabel>();

        Global.unlimitedMeter = Global.distance;
        // Records are kept as strings; an empty one counts as 0 so that Convert does not throw.
        if (string.IsNullOrEmpty(Global.CurrentRole.maxMeter))
        {
            Global.CurrentRole.maxMeter = "0";
        }
        float maxmeter = Convert.ToSingle(Global.CurrentRole.maxMeter);
        // Keeps the larger value; example: best 300, run 412.7 gives "413".
        maxmeter = maxmeter < Global.unlimitedMeter ? Global.unlimitedMeter : maxmeter;
        Global.CurrentRole.maxMeter = maxmeter.ToString("F0");
        maxMeter.text = Global.CurrentRole.maxMeter + " m";

        if (string.IsNullOrEmpty(Global.CurrentRole.maxGold))
        {
            Global.CurrentRole.maxGold = "0";
        }
        int maxgold = Convert.ToInt32(Global.CurrentRole.maxGold);
        maxgold = maxgold < Global.playingGold ? Global.playingGold : maxgold;
        // "F0" on an int gives the plain number, for example 57 gives "57".
        Global.CurrentRole.maxGold = maxgold.ToString("F0");
        maxGlod.text = Global.CurrentRole.maxGold;

        if (string.IsNullOrEmpty(Global.CurrentRole.maxAction))
        {
            Global.CurrentRole.maxAction = "0";
        }
        int maxaction = Convert.ToInt32(Global.CurrentRole.maxAction);
        maxaction = maxaction < Global.unlimitedAction ? Global.unlimitedAction : maxaction;
        Global.CurrentRole.maxAction = maxaction.ToString("F0");
        maxAction.text = Global.CurrentRole.maxAction;

        mMeter.text = Global.unlimitedMeter.ToString("F0") + " m";
        mGlod.text = Global.playingGold.ToString();
        mAction.text = Global.unlimitedAction.ToString();
        #endregion

    }






    private void NextBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Stops two short of the array length, so Next never moves the index onto the last two
        // entries.
        if (Global.noLevel < Global.strLevels.Length - 2)
        {
            Global.noLevel++;
        }
        Global.SceneName = Global.Customs.Values.First(c => c.Customs == Global.noLevel.ToString()).SceneName;
        Application.LoadLevel("014gameStart");
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
        Application.LoadLevel("014gameStart");
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
        Application.LoadLevel("03mainView");
    }
}
