/*
 * Quit confirmation dialog: Yes asks the application to quit and saves the role through DataSave,
 * and No closes the dialog. The other methods form a save chain through GlobalMethod.
 * SaveChallengeScore sends the run's score, its callback adopts the returned role and calls
 * SaveGold, and the save callbacks replace Global.CurrentRole and load 03mainView.
 */
using System;
using UnityEngine;

public class gameStart_002_Win_Quit : MonoBehaviour
{
    /// <summary>
    ///   yes按钮
    /// </summary>
    public GameObject yesBtnGameObject;

    /// <summary>
    /// no按钮
    /// </summary>
    public GameObject noBtnGameObject;

    private GlobalMethod mGlobalMethod;

    private bool buttonActivate;
    /// <summary>
    /// mGlobalMethod comes from a GlobalMethod component on this same GameObject.
    /// </summary>
    void Start()
    {
        mGlobalMethod = this.GetComponent<GlobalMethod>();
        UIEventListener.Get(yesBtnGameObject).onClick = YesBtn;
        UIEventListener.Get(noBtnGameObject).onClick = NoBtn;

    }

    private void NoBtn(GameObject go)
    {
        Debug.Log("Global.gameStyle: " + Global.gameStyle);
        AudioController.Play("24001");
        // Parkour.pause is called only while timeScale is below 1, before the dialog is destroyed.
        if (Time.timeScale < 1f)
        {
            GameObject.Find("Ren").GetComponent<Parkour>().pause();
        }
        Destroy(gameObject);
    }

    private void YesBtn(GameObject go)
    {
        AudioController.Play("24001");
        // Both run in the same click: the quit request first, then SaveRole with the current role.
        Application.Quit();
        DataSave.Instance.SaveRole(Global.CurrentRole);
    }

    private void SaveGoldCallback(Role mRole)
    {
        // Only a role with the same owner replaces Global.CurrentRole. buttonActivate is cleared
        // and the main view loads either way.
        if (Global.CurrentRole.owner.Equals(mRole.owner))
        {
            Global.CurrentRole = mRole;
        }
        buttonActivate = false;
        Application.LoadLevel("03mainView");
    }

    private void SaveChallengeScore()
    {
        // The current role is the challenge's starter when BeginId equals its id. Its distance
        // then goes to BeginScore; otherwise it goes to EndScore, and mId names that side.
        // Convert.ToInt32 rounds a fractional distance to the nearest whole number with halves to
        // even, so 12.5 gives 12.
        if (Global.beginChallenge.BeginId.Equals(Global.CurrentRole._id))
        {
            Global.beginChallenge.BeginScore = Convert.ToInt32(Global.distance);
            Global.beginChallenge.mId = Global.beginChallenge.BeginId;
        }
        else
        {
            Global.beginChallenge.EndScore = Convert.ToInt32(Global.distance);
            Global.beginChallenge.mId = Global.beginChallenge.EndId;
        }
        mGlobalMethod.ChallengeResult(Global.beginChallenge, ChallengeResultCallback);
    }

    private void ChallengeResultCallback(Role mRole)
    {
        Debug.Log(Global.CurrentRole.owner + ":" + mRole.owner);
        // A returned role is adopted, and SaveGold called, only when its owner matches the current
        // one.
        if (Global.CurrentRole.owner.Equals(mRole.owner))
        {
            Global.CurrentRole = mRole;
            SaveGold();
        }
    }
    /// <summary>
    /// 保存关卡的金币数
    /// </summary>
    private void SaveGold()
    {
        // Copies the role's money, id and star count into a SaveGoldConfig.
        SaveGoldConfig mConfig = new SaveGoldConfig()
        {
            Num = Global.CurrentRole.money,
            RoleId = Global.CurrentRole._id,
            starNum = Global.CurrentRole.starNum
        };
    }

    private void newSaveGold()
    {
        // Fills three fixed achievement slots with zero counts and a fourth slot with "0" ids. It
        // adds the role's completed list, money and stars, then sends the config. The callback
        // adopts the returned role without checking the owner and loads 03mainView.
        FinshCostomConfig mFinshCostomConfig = new FinshCostomConfig();
        mFinshCostomConfig.RoleId = Global.CurrentRole._id;
        mFinshCostomConfig._id = "13304";
        mFinshCostomConfig.AchievementId = "13304";
        mFinshCostomConfig.Number = 0;
        mFinshCostomConfig._id2 = "12104";
        mFinshCostomConfig.AchievementId2 = "12104";
        mFinshCostomConfig.Number2 = 0;
        mFinshCostomConfig._id3 = "13101";
        mFinshCostomConfig.AchievementId3 = "13101";
        mFinshCostomConfig.Number3 = 0;
        mFinshCostomConfig._id4 = "0";
        mFinshCostomConfig.AchievementId4 = "0";
        mFinshCostomConfig.Number4 = 0;
        mFinshCostomConfig.completeList = Global.CurrentRole.completeList;
        mFinshCostomConfig.Num = Global.CurrentRole.money;
        mFinshCostomConfig.starNum = Global.CurrentRole.starNum;
        mGlobalMethod.SaveFinshCostomConfig(mFinshCostomConfig, SaveFinshCostomConfigCallback);
    }

    private void SaveFinshCostomConfigCallback(Role mRole)
    {
        Global.CurrentRole = mRole;
        buttonActivate = false;
        Application.LoadLevel("03mainView");
    }
}
