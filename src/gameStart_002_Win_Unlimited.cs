/*
 * Result screen for the unlimited mode. Start finds its buttons and labels by child path, updates
 * the role's best distance, gold and action count against this run, and shows both best and
 * current values. The best values are kept on the role as strings, which are parsed, compared and
 * written back. Next advances Global.noLevel and looks up the scene for the new index in
 * Global.Customs before loading 014gameStart; Return loads it unchanged, and Back goes to the main
 * view.
 */
using System;
using System.Linq;
using UnityEngine;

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
    private UILabel maxGold;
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
    private UILabel mGold;
    /// <summary>
    /// 当前动作数
    /// </summary>
    private UILabel mAction;

    #endregion

    void Start()
    {
        #region  Btn
        // Child names here must match the prefab hierarchy exactly.
        backBtnGameObject = transform.FindChild("002_Btn_Back").gameObject;
        UIEventListener.Get(backBtnGameObject).onClick = BackBtn;

        returnBtnGameObject = transform.FindChild("003_Btn_Return").gameObject;
        UIEventListener.Get(returnBtnGameObject).onClick = ReturnBtn;

        nextBtnGameObject = transform.FindChild("004_Btn_Next").gameObject;
        UIEventListener.Get(nextBtnGameObject).onClick = NextBtn;
        #endregion

        #region label
        maxMeter = transform.FindChild("005_Labels/001_Top/001_Meter").GetComponent<UILabel>();
        maxGold = transform.FindChild("005_Labels/001_Top/002_Gold").GetComponent<UILabel>();
        maxAction = transform.FindChild("005_Labels/001_Top/003_Action").GetComponent<UILabel>();
        mMeter = transform.FindChild("005_Labels/002_Now/001_Meter").GetComponent<UILabel>();
        mGold = transform.FindChild("005_Labels/002_Now/002_Gold").GetComponent<UILabel>();
        mAction = transform.FindChild("005_Labels/002_Now/003_Action").GetComponent<UILabel>();

        // The run's distance is copied to Global.unlimitedMeter before it is compared.
        Global.unlimitedMeter = Global.distance;
        // A null or empty stored best counts as "0". The larger of it and this run is stored
        // rounded with F0, so a stored "120" and a 135.6 m run give "136".
        if (string.IsNullOrEmpty(Global.CurrentRole.maxMeter))
        {
            Global.CurrentRole.maxMeter = "0";
        }
        float bestMeter = Convert.ToSingle(Global.CurrentRole.maxMeter);
        bestMeter = bestMeter < Global.unlimitedMeter ? Global.unlimitedMeter : bestMeter;
        Global.CurrentRole.maxMeter = bestMeter.ToString("F0");
        maxMeter.text = Global.CurrentRole.maxMeter + " m";

        if (string.IsNullOrEmpty(Global.CurrentRole.maxGold))
        {
            Global.CurrentRole.maxGold = "0";
        }
        int bestGold = Convert.ToInt32(Global.CurrentRole.maxGold);
        // Gold and actions follow the same pattern. For an int, F0 gives the plain number, so 42
        // stays "42".
        bestGold = bestGold < Global.playingGold ? Global.playingGold : bestGold;
        Global.CurrentRole.maxGold = bestGold.ToString("F0");
        maxGold.text = Global.CurrentRole.maxGold;

        if (string.IsNullOrEmpty(Global.CurrentRole.maxAction))
        {
            Global.CurrentRole.maxAction = "0";
        }
        int bestAction = Convert.ToInt32(Global.CurrentRole.maxAction);
        bestAction = bestAction < Global.unlimitedAction ? Global.unlimitedAction : bestAction;
        Global.CurrentRole.maxAction = bestAction.ToString("F0");
        maxAction.text = Global.CurrentRole.maxAction;

        // The current-run labels show this run's values whether or not they set a new best.
        mMeter.text = Global.unlimitedMeter.ToString("F0") + " m";
        mGold.text = Global.playingGold.ToString();
        mAction.text = Global.unlimitedAction.ToString();
        #endregion

    }






    private void NextBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Stops two short of the array length, so Next never moves the index onto the last
        // entry.
        if (Global.noLevel < Global.strLevels.Length - 2)
        {
            Global.noLevel++;
        }
        // First throws if no Customs entry has Customs equal to the new index as a string, so
        // every reachable index needs one.
        Global.SceneName = Global.Customs.Values.First(c => c.Customs == Global.noLevel.ToString()).SceneName;
        Application.LoadLevel("014gameStart");
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Return keeps noLevel and SceneName, so the same stage starts again.
        Application.LoadLevel("014gameStart");
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
        Application.LoadLevel("03mainView");
    }
}
