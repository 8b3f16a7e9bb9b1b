/*
 * Result screen for the mix mode. Start binds three buttons and eight labels by child path, folds
 * this run into the role's bests and shows both sets of values. Distance, gold and actions keep
 * the larger value, and time keeps the smaller. Next moves Global.noLevel on and picks the scene
 * from Global.Customs, Return restarts the same stage through 014gameStart, and Back returns to
 * the main view.
 */
using UnityEngine;
using System.Linq;

public class gameStart_003_Win_Mix : MonoBehaviour
{
    #region  Btn
    private GameObject backBtnGameObject;

    private GameObject returnBtnGameObject;

    private GameObject nextBtnGameObject;

    #endregion
    #region label

    private UILabel mixMaxMeter;
    private UILabel mixMaxGold;
    private UILabel mixMaxAction;
    private UILabel mixTime;
    private UILabel mMixMeter;
    private UILabel mMixGold;
    private UILabel mMixAction;
    private UILabel mMixTime;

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
        mixMaxMeter = transform.FindChild("005_Labels/001_Top/001_Meter").GetComponent<UILabel>();
        mixMaxGold = transform.FindChild("005_Labels/001_Top/002_Gold").GetComponent<UILabel>();
        mixMaxAction = transform.FindChild("005_Labels/001_Top/003_Action").GetComponent<UILabel>();
        mixTime = transform.FindChild("005_Labels/001_Top/004_Time").GetComponent<UILabel>();
        mMixMeter = transform.FindChild("005_Labels/002_Now/001_Meter").GetComponent<UILabel>();
        mMixGold = transform.FindChild("005_Labels/002_Now/002_Gold").GetComponent<UILabel>();
        mMixAction = transform.FindChild("005_Labels/002_Now/003_Action").GetComponent<UILabel>();
        mMixTime = transform.FindChild("005_Labels/002_Now/004_Time").GetComponent<UILabel>();

        // The bests are numbers on the role, compared directly with no string parsing.
        Global.CurrentRole.mixMaxMeter = Global.CurrentRole.mixMaxMeter > Global.mixMeter
            ? Global.CurrentRole.mixMaxMeter : Global.mixMeter;
        mixMaxMeter.text = Global.CurrentRole.mixMaxMeter.ToString("F0") + " m";

        Global.CurrentRole.mixMaxGlod = Global.CurrentRole.mixMaxGlod > Global.playingGold
            ? Global.CurrentRole.mixMaxGlod : Global.playingGold;
        mixMaxGold.text = Global.CurrentRole.mixMaxGlod.ToString();

        Global.CurrentRole.mixMaxAction = Global.CurrentRole.mixMaxAction > Global.mixAction
            ? Global.CurrentRole.mixMaxAction : Global.mixAction;
        mixMaxAction.text = Global.CurrentRole.mixMaxAction.ToString();

        // Time keeps the lower value, so a stored 95 and a run of 80 leave 80.
        Global.CurrentRole.mixTime = Global.CurrentRole.mixTime < Global.mixTime
            ? Global.CurrentRole.mixTime : Global.mixTime;
        mixTime.text = Global.CurrentRole.mixTime.ToString("F0");

        // The current distance and time are rounded with F0, and the distance label here has no
        // unit suffix.
        mMixMeter.text = Global.distance.ToString("F0");
        mMixGold.text = Global.playingGold.ToString();
        mMixAction.text = Global.mixAction.ToString();
        mMixTime.text = Global.mixTime.ToString("F0");
        #endregion
    }




    private void NextBtn(GameObject go)
    {
        AudioController.Play("24001");
        // The bound is length minus one. With 15 entries, index 13 moves to 14, and at 14 it
        // stays, so Next then loads the scene for index 14 again.
        if (Global.noLevel < Global.strLevels.Length - 1)
        {
            Global.noLevel++;
        }
        // First throws if no Customs entry matches the index as a string.
        Global.SceneName = Global.Customs.Values.First(c => c.Customs == Global.noLevel.ToString()).SceneName;
        Application.LoadLevel("014gameStart");
    }

    private void ReturnBtn(GameObject go)
    {
        AudioController.Play("24001");
        // SceneName is unchanged, so the same stage restarts.
        Application.LoadLevel("014gameStart");
    }

    private void BackBtn(GameObject go)
    {
        AudioController.Play("24001");
        Application.LoadLevel("03mainView");
    }

}
